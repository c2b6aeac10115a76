/*
 * Flow subclass with an empty Update, used by UITeleportation as a JoinFlow member.
 */
using UnityEngine;

public class TeleportationFlow:Flow 
{
		
	void Update () {
	}

}
