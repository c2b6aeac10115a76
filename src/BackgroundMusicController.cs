/*
 * Keeps the background music on/off choice in PlayerPrefs under one key, defaulting to on, and
 * decides whether lobby music should be silenced in the current scene.
 */
using System.Collections.Generic;
using CasualLib;
using UnityEngine;

public class BackgroundMusicController : Singleton<BackgroundMusicController>
{
	enum Setup
	{
		Off = 0,
		On  = 1
	}

	List<string> lobbyOffList = new List<string>();
	public static bool IsFoceOffLobby = false;

	protected override void OnAwake()
	{
		lobbyOffList.Add("AccountSelect");
		lobbyOffList.Add("Lobby");
        lobbyOffList.Add("LevelEarth");
	}

	public static bool IsLobbyOff
	{
		get
		{
			if (IsFoceOffLobby)
			{
				return true;
			}

			if (IsOff)
			{
				return true;
			}

			// Music counts as off in any scene whose name is missing from the list filled in
			// OnAwake, so the singleton instance must exist before this getter runs.
			return !instance.lobbyOffList.Contains(Application.loadedLevelName);
		}
	}

	public static bool IsOff
	{
		get
		{
			return Value == (int)Setup.Off;
		}
	}

	public static bool IsOn
	{
		get
		{
			return Value == (int)Setup.On;
		}
	}

	public static void Toogle()
	{
		if (IsOff)
		{
			PlayerPrefs.SetInt("BackgroundMusicController", (int)Setup.On);
		}
		else
		{
			PlayerPrefs.SetInt("BackgroundMusicController", (int)Setup.Off);
		}
	}

	public static int Value
	{
		get
		{
			return PlayerPrefs.GetInt("BackgroundMusicController", (int)Setup.On);
		}
		set
		{
			PlayerPrefs.SetInt("BackgroundMusicController", value);
		}
	}
}
