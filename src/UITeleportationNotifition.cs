/*
 * Component whose Update is empty, so attaching it has no effect.
 */
using UnityEngine;

public class UITeleportationNotifition:MonoBehaviour 
{	

	void Update () {
	}
		
}
