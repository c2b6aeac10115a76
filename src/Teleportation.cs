/*
 * Singleton that switches scenes: Goto or GotoOriginalLobby runs LoadLevel, which locks landscape
 * orientation for some scenes and shows a loading alert, loads the scene asynchronously, then
 * unloads unused assets. When Unity reports the new level, AntiAddict is started or paused
 * depending on the scene and the loading alert is hidden.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CasualLib;

public class Teleportation : Singleton<Teleportation> {

	static Dictionary<string, int> mEffectsMap;
	static Dictionary<string, int> mEffectsRecordMap;

	void OnLevelWasLoaded(int level){

		switch (Application.loadedLevelName) {
		case "LevelEarth":
		case "Lobby":
			AntiAddict.Begin();
			break;
		case "AccountSelect":
			AntiAddict.Pause();
			break;
		}

		UIAlert.HideLoading ();
	}

	void OnBeforeLevelLoad(string sceneName){
		switch (sceneName) {
		case "AccountSelect":
		case "Lobby":
		case "LevelEarth":
			ScreenOrientationController.LandscapeAndOnlyLandscape();
			break;
		}
		UIAlert.ShowLoading (new UILoadindMessage());
	}

	public static void GotoOriginalLobby() {
		instance.StartCoroutine (instance.LoadLevel ("Lobby"));
	}

	public static void Goto(string sceneName){

		// A request for Lobby becomes LevelEarth when UIPlayLearnVersion.IsLevelEarth is true;
		// GotoOriginalLobby skips this swap.
		if (sceneName == "Lobby" && UIPlayLearnVersion.IsLevelEarth ()) {
			sceneName = "LevelEarth";
		}

		instance.StartCoroutine (instance.LoadLevel (sceneName));
	}
	
	IEnumerator LoadLevel(string sceneName){
		OnBeforeLevelLoad (sceneName);
		AsyncOperation op = Application.LoadLevelAsync (sceneName);
		yield return op;
		Resources.UnloadUnusedAssets ();
	}

}
