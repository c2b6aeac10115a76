/*
 * Register and Update have empty bodies, so this component does nothing.
 */
using UnityEngine;

public class IosPushService:MonoBehaviour{
	bool isTokenSend = false;

	public static void Register(){
	}
	void Update(){

	}

}
