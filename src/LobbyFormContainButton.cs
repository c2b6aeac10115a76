/*
 * On iPhone player builds, deactivates this button if its object name is in the fixed hidden list;
 * on other platforms it is left as is.
 */
using UnityEngine;
using System.Collections.Generic;
using CasualLib;

public class LobbyFormContainButton : GameBehaviour
{
	static List<string> iOSHidden = new List<string>(){"StoriesButton","SongsButton","AppButton","StoreButton"}; 

	protected override void OnAwake()
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(iOSHidden.Contains(gameObject.name))
			{
				gameObject.SetActive(false);
			}
		}
	}
}
