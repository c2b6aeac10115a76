using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Games.Tests
{
	// What each test starts from: a fresh engine with the host's scenes, an empty preferences folder, its own
	// server stand-in and no quiz or bundle versions left over (their state is static, as in the game).
	public class Game : IDisposable
	{
		public GameServer.Server Server;

		public Game()
		{
			Player.Reset();
			Scenes.SetPaths(Path.Combine(Path.GetTempPath(), "games-tests", Guid.NewGuid().ToString("N")));
			Scenes.Register();
			Server = GameServer.Server.Start(0, null);
			Player.ServerProxy = "http://127.0.0.1:" + Server.Port;
			QuizSaveData.InitialAll();
			SetField(typeof(AssetBundleVersion), null, "mInfo", null);
			SetField(typeof(AssetBundleVersion), null, "mIsLoading", false);
		}

		protected static void SetField(Type type, object target, string name, object value) =>
			type.GetField(name, BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

		public void Dispose()
		{
			Server.Stop();
			Player.Reset();
		}

		public bool RunUntilScene(string scene)
		{
			return Player.RunUntil(() => Application.loadedLevelName == scene, 20);
		}

		// a touch on the object where the main camera shows it
		public static void Tap(GameObject go)
		{
			var at = Camera.main.WorldToScreenPoint(go.transform.position);
			Player.Swipe(at, at);
		}

		// The code typed on the child lock's keys, then confirmed.
		public static void EnterCode(string code)
		{
			Player.RunFrames(2);
			foreach (char c in code) Player.Click(Player.Find("Button_" + c));
			Player.Click(Player.Find("ButtonConfirm"));
		}

		public GameObject WaitForText(string text)
		{
			GameObject go = null;
			Player.RunUntil(() => (go = Scenes.FindByText(text)) != null, 20);
			Assert.True(go != null, "no \"" + text + "\" on the screen:\n" + Player.Screen());
			return go;
		}
	}
}
