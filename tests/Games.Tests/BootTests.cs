/*
 * Starts the game from Scenes.First against the test server and checks where boot leads. It covers
 * orientation and suit setup, the version check with optional, forced and invalid answers, the
 * update page, the dev server picker, and the retry box when the server is down. SetLatestVersion
 * edits the server's versionCheck data before a scene loads.
 */
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	public class BootTests : Game
	{
		void SetLatestVersion(int code, bool enforced)
		{
			// Tests pass 5, above the version=0 that the update page URL carries, so an update is
			// offered.
			Server.Data["versionCheck"]["latestVersion"] = code;
			Server.Data["versionCheck"]["is_enforced"] = enforced;
		}

		[Fact]
		public void BootPicksASuitChecksTheVersionAndGoesToAppInitial()
		{
			// Orientation is reset to Unknown so the autorotate checks below see what boot sets.
			Screen.orientation = ScreenOrientation.Unknown;
			Player.LoadScene(Scenes.First);

			Assert.Matches(@"^Background/lobby_background[123]\.png$", UISuit.FileName("LobbyBackground"));
			Assert.False(Screen.autorotateToLandscapeLeft);
			Assert.True(Screen.autorotateToPortrait);
			Assert.True(RunUntilScene("AppInitial"), Player.Screen());
			Assert.Equal("http://app2.eduapp.example/", MainServer.Url);
			Assert.Equal(0f, Object.FindObjectOfType<UIWwwLoading>().GetComponent<UIPanel>().alpha);
		}

		[Fact]
		public void OptionalUpdateOffersIgnoreWhichStartsTheApp()
		{
			SetLatestVersion(5, false);
			Player.LoadScene(Scenes.First);

			WaitForText("下载");
			Player.Click(WaitForText("忽略"));

			Assert.True(RunUntilScene("AppInitial"), Player.Screen());
		}

		[Fact]
		public void AnInvalidVersionWithoutUpdateDataStartsTheApp()
		{
			var select = new GameObject("UISelectServer").AddComponent<UISelectServer>();
			// OnVersionCheckResult is private, so it is called by reflection with an answer that
			// is invalid yet carries no update data.
			typeof(UISelectServer).GetMethod("OnVersionCheckResult", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(select, new object[] { "{\"valid\":false}" });

			Assert.True(RunUntilScene("AppInitial"), Player.Screen());
		}

		[Fact]
		public void ForcedUpdateOnlyOffersTheDownload()
		{
			SetLatestVersion(5, true);
			Player.LoadScene(Scenes.First);

			WaitForText("下载");
			// Extra frames give boot time to move on if it were going to; it must still not reach
			// AppInitial.
			Player.RunFrames(5);

			Assert.Null(Scenes.FindByText("忽略"));
			Assert.NotEqual("AppInitial", Application.loadedLevelName);
		}

		[Fact]
		public void DownloadOpensTheUpdatePageWhoseCloseStartsTheApp()
		{
			SetLatestVersion(5, true);
			Player.LoadScene(Scenes.First);

			Player.Click(WaitForText("下载"));
			var page = Object.FindObjectOfType<UniWebView>();
			Assert.StartsWith("http://app2.eduapp.example/appwebview/appUpdatePage?version=0&", page.url);
			Player.RunFrames(2);
			Assert.True(page.shown);
			UniWebView.PressClose();

			Assert.True(RunUntilScene("AppInitial"), Player.Screen());
		}

		[Fact]
		public void TheDevPickerPointsEveryServerAtTheChosenOne()
		{
			Object.Instantiate(Resources.Load("Portal/UISelectServer"));
			Player.Click(Player.Find("QA"));

			Assert.Equal("http://qa.eduapp.example/", MainServer.Url);
			Assert.Equal("http://oauthqa.eduapp.example/", OauthServer.Url);
			Assert.True(RunUntilScene("AppInitial"), Player.Screen());
		}

		[Fact]
		public void WithTheServerDownTheRetryBoxLoadsAgain()
		{
			int port = Server.Port;
			Server.Stop();
			Player.LoadScene(Scenes.First);

			GameObject retry = WaitForText(CommonData.UIContent(400004));
			Assert.Contains(CommonData.UIContent(400003), Player.Screen());
			// The server restarts on the same port, so the URL the game already uses answers again
			// before retry is clicked.
			Server = GameServer.Server.Start(port, null);
			Player.Click(retry);

			Assert.True(RunUntilScene("AppInitial"), Player.Screen());
		}
	}
}
