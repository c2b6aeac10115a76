// The scenes' start classes, as the game's scenes hold them, and where the game's files lie.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
	public const string First = "Opening";

	public static void Register()
	{
		Player.SetSceneStart(First, typeof(UIOpening));
		Player.SetSceneStart("Lobby", typeof(SavedLoginLobby));
		Player.SetSceneStart("AppInitial", typeof(UIInitialLoading));
		Player.SetSceneStart("AccountSelect", typeof(UIAccountSelect), typeof(UIParentTech));
		Player.SetSceneStart("LevelEarth", typeof(CasualLib.SceneInitial));
		Player.SetSceneStart("ExperiencePretestReport", typeof(UIExperiencePretestReport));
		// a game scene's questions come first; the scene's objects (not written) hold the rest
		Player.SetSceneStart("Game_Rescue", typeof(G4_getques));
		Player.SetSceneStart("Game_FakeMonkey", typeof(G1_getques));
		Player.SetSceneStart("Game_Valley", typeof(G2_getques));
		Player.SetSceneStart("Game_Combo", typeof(G5_getques));
		Player.SetSceneStart("Game_WaterBall", typeof(G6_getques));
	}

	// UILobby as the Lobby scene holds it: PlayerPrefsClear off, so the saved login stays
	class SavedLoginLobby : UILobby { SavedLoginLobby() { PlayerPrefsClear = false; } }

	// The object a touch on the given text hits: the nearest one up from the text that has a collider.
	public static GameObject FindByText(string text)
	{
		foreach (Component c in Object.FindObjectsOfType<Component>())
		{
			var property = c.GetType().GetProperty("text");
			if (property == null || property.PropertyType != typeof(string) || (string)property.GetValue(c) != text) continue;
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				if (t.GetComponent<Collider>() != null) return t.gameObject;
			}
		}
		return null;
	}

	static string SourceRoot([CallerFilePath] string file = "") => Path.GetDirectoryName(Path.GetDirectoryName(file));

	// Points the engine at src's Resources and StreamingAssets and at a folder for saved data.
	public static void SetPaths(string persistentDataPath)
	{
		// up from the build output, or, when that lies elsewhere (--artifacts-path), where this file was built from
		string root = AppContext.BaseDirectory;
		while (root != null && !File.Exists(Path.Combine(root, "Games.sln")))
		{
			root = Path.GetDirectoryName(root);
		}
		root = root ?? SourceRoot();
		Player.DataPath = Path.Combine(root, "src");
		Player.ResourcesPath = Path.Combine(root, "src", "Resources");
		Player.StreamingAssetsPath = Path.Combine(root, "src", "StreamingAssets");
		Directory.CreateDirectory(persistentDataPath);
		Player.PersistentDataPath = persistentDataPath;
	}
}
