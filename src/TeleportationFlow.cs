/*
 * Flow subclass used by UITeleportation as a JoinFlow member: complete once no scene is loading.
 */
using UnityEngine;

public class TeleportationFlow:Flow 
{
		
	void Update () {
		mIsComplete = !Application.isLoadingLevel;
	}

}
