using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests
{
	public class AccountTests : Game
	{
		/// <summary>
		/// Records OnApplicationQuit so the back-key test can see that confirming the quit prompt
		/// reached the application quit.
		/// </summary>
		class QuitProbe : MonoBehaviour { public bool Quit; void OnApplicationQuit() => Quit = true; }

		UILabel stars;

		/// <summary>
		/// xUnit builds a new instance for each test, so this runs before every test and empties
		/// static state an earlier test may have filled; without it an announcement or parent
		/// setting could carry over.
		/// </summary>
		public AccountTests()
		{
			AnnouncementSetting.Setup.Clear();
			ParentSetting.Setup.Clear();
			CasualLib.WebLoaderMemoryCache<string>.Clear();
		}

		// What the login page leaves behind.
		static void SignIn(string trial = "0", string parentLock = "0")
		{
			PlayerPrefs.SetString("uid", "1001");
			PlayerPrefs.SetString("ParentPass", "2468");
			PlayerPrefs.SetString("IsInTrial", trial);
			// The lock value is wrapped in the JSON that ParentSetting.Set parses, e.g. parentLock
			// "1" gives {"clientparentlock":"1"}.
			ParentSetting.Set("{\"clientparentlock\":\"" + parentLock + "\"}");
		}

		// The scene with the star counter (and the stars' anchor) it holds; a seen parent intro begins at once.
		UIAccountSelect OpenAccountSelect(bool introSeen = true)
		{
			// The key carries the uid 1001 that SignIn stores, so SignIn must run first for the
			// flag to match.
			if (introSeen) PlayerPrefs.SetString("UIParentTechmSeen_1001", "True");
			Player.LoadScene("AccountSelect");
			// The counter is built by hand after the scene loads, and its label goes into the
			// stars field, so WaitForStars works only after this call.
			var counter = new GameObject("StarPoint", typeof(AnimationStarAnchor));
			stars = new GameObject("Stars", typeof(UILabel)).GetComponent<UILabel>();
			stars.transform.parent = counter.transform;
			counter.AddComponent<UIStarPoint>().starPoint = stars;
			return Object.FindObjectOfType<UIAccountSelect>();
		}

		static UniWebView Page(string path)
		{
			UniWebView page = null;
			// The lambda assigns page on each poll, so when RunUntil stops the variable holds the
			// first view whose url contains path, or null if none appeared.
			Player.RunUntil(() => (page = Object.FindObjectsOfType<UniWebView>().FirstOrDefault(v => v.url != null && v.url.Contains(path))) != null, 10);
			Assert.True(page != null, "no page " + path + ":\n" + Player.Screen());
			return page;
		}

		static void WaitForScreen(string text) => Assert.True(Player.RunUntil(() => Player.Screen().Contains(text), 20), Player.Screen());

		void WaitForStars(string value) => Assert.True(Player.RunUntil(() => stars.text == value, 20), "stars: " + stars.text);

		[Fact]
		public void TheTutorialPagesBySwipeAndPastTheLastPageStartsTheLogin()
		{
			Player.LoadScene("AppInitial");
			Player.RunFrames(2);
			var pages = Player.Find("UITecth(Clone)").transform;

			Player.Swipe(new Vector3(600, 400), new Vector3(100, 400));
			Player.RunFrames(30);
			Assert.Equal(-720f, pages.localPosition.x);
			Player.Swipe(new Vector3(100, 400), new Vector3(600, 400));
			Player.RunFrames(30);
			Assert.Equal(0f, pages.localPosition.x);
			// Zero-length swipes then step on; after three of them the tutorial must be marked
			// read and the login page open.
			for (int i = 0; i < 3; i++) { Player.Swipe(Vector3.zero, Vector3.zero); Player.RunFrames(30); }

			Assert.Equal(1, PlayerPrefs.GetInt("UITeach_Readed"));
			Assert.Equal(MainServer.LoginUrl, Page("appwebview/start").url);
		}

		[Fact]
		public void LoginStoresTheIdentityAndTheSettingsAndOpensAccountSelect()
		{
			// Marking the tutorial read makes AppInitial skip it, which the Null check confirms,
			// and go straight to the login page.
			PlayerPrefs.SetInt("UITeach_Readed", 1);
			Player.LoadScene("AppInitial");
			Assert.Null(Player.Find("UITecth(Clone)"));
			Page("appwebview/start");

			// The same login page is fetched from the server directly, and each href is injected
			// as if the page had followed its own links. The href is HTML-decoded first because
			// attribute values escape & as &amp;. These links carry the identity and settings
			// asserted below.
			var page = Server.Handle(new GameServer.Request { Server = "main", Path = "appwebview/start", Form = new(), Query = new() });
			string html = System.Text.Encoding.UTF8.GetString(page.Body);
			foreach (Match m in Regex.Matches(html, "href=\"([^\"]+)\"")) UniWebView.Inject(System.Net.WebUtility.HtmlDecode(m.Groups[1].Value));

			Assert.True(RunUntilScene("AccountSelect"));
			Assert.Equal("1001", PlayerPropertiy.UserId);
			Assert.Equal("2468", PlayerPropertiy.ParentPass);
			Assert.Equal("0", PlayerPropertiy.IsInTrial);
			Assert.True(PlayerPrefs.HasKey("ServerTime"));
			Assert.Equal("1", ParentSetting.Setup["clientparentlock"]);
			Assert.Equal("30", ParentSetting.LimitTime());
			Assert.True(AnnouncementSetting.IsHaveAnySetting());
		}

		[Fact]
		public void AfterTheParentIntroTheChildListLoadsAndChoosingAChildGoesToTheLobby()
		{
			SignIn();
			// Without the seen flag the intro stays up, and its pager is built by hand under
			// UIParentTech.
			OpenAccountSelect(introSeen: false);
			var panel = new GameObject("Pages", typeof(Scrollbar));
			panel.transform.parent = Player.Find("UIParentTech").transform;
			var pages = panel.AddComponent<UIParentTechPanel>();
			// Each drag from x 600 to x 100 turns one page; after two the scrollbar is at 1, and a
			// click there must end the intro.
			for (int i = 0; i < 2; i++)
			{
				pages.OnBeginDrag(new PointerEventData(null) { position = new Vector2(600, 0) });
				pages.OnEndDrag(new PointerEventData(null) { position = new Vector2(100, 0) });
				Player.RunFrames(40);
			}
			Assert.Equal(1f, panel.GetComponent<Scrollbar>().value);
			Player.Click(panel);

			Assert.Equal("True", PlayerPrefs.GetString("UIParentTechmSeen_1001"));
			// 小明 is kept to click later; waiting for 小红 too makes sure the whole list has loaded.
			var child = WaitForText("小明");
			WaitForScreen("小红");
			Assert.Equal("0,2002", PlayerPrefs.GetString("FirstEnterLobbyChildList"));
			Player.Click(child);
			Assert.Equal("2001", PlayerPropertiy.ChildId);
			Assert.True(RunUntilScene("Lobby"));
			Assert.Equal("1001", PlayerPrefs.GetString("uid"));
		}

		[Fact]
		public void TheDailyRewardOpensOnceADayAndItsCloseShowsTheNewBalance()
		{
			SignIn();
			// ServerTime is set before the scene opens; the reward must then show, and
			// LastLoginDay1001 must record today's day of year.
			PlayerPrefs.SetString("ServerTime", "1");
			var select = OpenAccountSelect();

			Player.Click(WaitForText("X"));
			var reward = Object.FindObjectOfType<UILoginReward>();
			Assert.True(Player.Find("Day1/Gift").GetComponent<TweenScale>().enabled);
			Assert.False(Player.Find("Day2/Gift").GetComponent<UISprite>().enabled);
			WaitForStars("25");
			Assert.Equal(System.DateTime.Now.DayOfYear.ToString(), PlayerPrefs.GetString("LastLoginDay1001"));

			// Changing the server balance and sending the restart notice checks that the counter
			// reloads, 25 becoming 40, and that the reward window is gone.
			Server.Data["children"][0]["StarPoint"] = 40;
			select.SendMessage("OnReceiveRestartNotifty");
			WaitForStars("40");
			Assert.Null(Object.FindObjectOfType<UILoginReward>());
		}

		[Fact]
		public void ModifyingTheDefaultChildOnItsPageReloadsTheList()
		{
			SignIn();
			OpenAccountSelect();
			// Clicking 小红 opens the edit page for child 2002; the server-side rename shows only
			// after the back key closes that page and the list reloads.
			Player.Click(WaitForText("小红"));

			Assert.EndsWith("appwebview/setchildinfo?childid=2002", Page("setchildinfo").url);
			Server.Data["children"][1]["nickname"] = "小兰";
			Player.PressBack();

			WaitForText("小兰");
			Assert.Null(Scenes.FindByText("小红"));
		}

		[Fact]
		public void ATrialParentRegistersBehindTheLockBeforeAddingAChild()
		{
			// Trial "1" marks a trial account; the code 2468 entered below is the ParentPass that
			// SignIn stored.
			SignIn(trial: "1");
			var select = OpenAccountSelect();
			WaitForText("小明");
			select.SendMessage("EnterAddChild");
			EnterCode("2468");

			Player.Click(WaitForText("注册"));
			Page("appwebview/bindaccount");
			// Injected links act as the page's own notices. Login success with IsInTrial=0 ends
			// the trial and the buy page follows; after the server gains child 2003, the add-child
			// notice must reload the list.
			UniWebView.Inject("uniwebview://OnReceiveLoginSuccessNotify?uid=1001&IsInTrial=0");
			Page("appwebview/buychild");
			Server.Data["children"].AsArray().Add(new JsonObject { ["id"] = "2003", ["parent"] = "1001", ["nickname"] = "小刚", ["sex"] = "M",
				["photo"] = "", ["state"] = "N", ["StarPoint"] = 0, ["Ucoin"] = 0 });
			UniWebView.Inject("uniwebview://OnReceiveAddChildNotify");

			WaitForText("小刚");
			Assert.Equal("0", PlayerPropertiy.IsInTrial);
			Assert.Null(Player.Find("AddChild"));
		}

		[Fact]
		public void AnnouncementsShowOneAfterAnotherThenTheReward()
		{
			SignIn();
			// Two announcements are set: a text one with showStar, and an image one loaded from
			// PicServer.BannerUrl. Closing the first must play the star animation before the image
			// shows, and closing the second leaves Setup empty.
			AnnouncementSetting.Set("[{\"message\":\"今天有新故事\",\"showStar\":\"true\"},{\"imageUrl\":\"" + PicServer.BannerUrl + "\",\"showRMB\":\"true\"}]");
			OpenAccountSelect();

			WaitForScreen("今天有新故事");
			Player.Click(WaitForText("关闭"));
			Assert.True(Player.RunUntil(() => Object.FindObjectOfType<AnimationStar>() != null, 5));
			UITexture image = null;
			Assert.True(Player.RunUntil(() => (image = Object.FindObjectsOfType<UITexture>().FirstOrDefault(t => t.name == "image")) != null, 20));
			Assert.NotNull(image.mainTexture);
			Assert.Null(Scenes.FindByText("今天有新故事"));
			Player.Click(WaitForText("关闭"));

			WaitForText("X");
			Assert.Empty(AnnouncementSetting.Setup);
		}

		[Fact]
		public void TheParentCenterOpensBehindTheLockAndTakesThePageMessages()
		{
			SignIn();
			var select = OpenAccountSelect();
			// The badge and its UIUnreadMessageCount label are built by hand; the label must reach
			// 2 before the center opens.
			var badge = new GameObject("Badge", typeof(UITexture));
			var count = new GameObject("Count", typeof(UILabel), typeof(UIUnreadMessageCount)).GetComponent<UILabel>();
			count.transform.parent = badge.transform;
			Assert.True(Player.RunUntil(() => count.text == "2", 10));
			select.SendMessage("EnterParentCenter");
			EnterCode("2468");

			var page = Page("appwebview/menu");
			Assert.True(page.useWideViewPort);
			// The count is checked right after Inject, with no frames run by the test.
			UniWebView.Inject("uniwebview://OnReceiveUpdateUnreadMessageNotify?Count=5");
			Assert.Equal("5", count.text);
			UniWebView.Inject("uniwebview://OnReceivehomelockNotify?Enable=1");
			// ServerDay1001 is set just before the logout notice, so its absence afterwards shows
			// that logout removes it.
			PlayerPrefs.SetString("ServerDay1001", "1");
			UniWebView.Inject("uniwebview://OnReceiveLogoutSuccessNotify");
			Assert.False(PlayerPrefs.HasKey("ServerDay1001"));
			UniWebView.Inject("uniwebview://OnReceiveQuitNotify");
			Player.RunFrames(2);
			Assert.Null(Player.Find("ParentCenter"));
		}

		[Fact]
		public void ThreeMissesOfTheParentCodeAskAnArithmeticQuestion()
		{
			SignIn();
			var select = OpenAccountSelect();
			select.SendMessage("EnterParentCenter");
			// Two misses leave the question hidden; the third brings it up.
			EnterCode("1111");
			EnterCode("1111");
			Assert.Null(Player.Find("QuesIntent"));
			EnterCode("1111");

			// The question reads digit, ＋ or －, digit, × or ÷, digit, and × or ÷ binds first: for
			// 3＋4×2 the answer is 3 + 8 = 11, and for 9－6÷3 it is 9 - 2 = 7.
			var q = Regex.Match(Player.Find("QuesIntent").GetComponent<UILabel>().text, @"(\d)([＋－])(\d)([×÷])(\d)");
			int a = int.Parse(q.Groups[1].Value), b = int.Parse(q.Groups[3].Value), c = int.Parse(q.Groups[5].Value);
			int right = q.Groups[4].Value == "×" ? b * c : b / c;
			// 99 can never be right, since the largest possible answer is 9 + 9×9 = 90.
			EnterCode("99");
			Assert.Equal("答案错误！", Player.Find("Questext").GetComponent<UILabel>().text);
			EnterCode((q.Groups[2].Value == "＋" ? a + right : a - right).ToString());

			Page("appwebview/menu");
			Assert.Null(Player.Find("ChildLock(Clone)"));
		}

		[Fact]
		public void TheWalletsRechargeChecksTheOrderAndAVipPageReloadsTheBalance()
		{
			SignIn();
			OpenAccountSelect();
			Player.Click(WaitForText("X"));
			WaitForStars("25");
			var wallet = new GameObject("Wallet");
			// The wallet's StarPoint and Money labels are built by hand; ChildMoney must fill them
			// with 25 stars and 0 money.
			foreach (var name in new[] { "StarPoint", "Money" }) new GameObject(name, typeof(Text)).transform.parent = wallet.transform;
			wallet.AddComponent<ChildMoney>();
			Assert.True(Player.RunUntil(() => wallet.GetComponentsInChildren<Text>().All(t => t.text == "25" || t.text == "0"), 10), Player.Screen());
			wallet.SendMessage("OnRechargeButtonClick");
			EnterCode("2468");
			// The only order on the server is R1002, paid and owned by uid 1002. Checking R1001
			// must report it unpaid and leave R1002 as it was.
			Server.Data["orders"] = new JsonObject { ["R1002"] = new JsonObject { ["uid"] = "1002", ["StarPoint"] = 100, ["paid"] = true } };

			Page("appwebview/starpoints_buy");
			Player.Find("Recharge").SendMessage("OnReceiveCMBillingFinishRecharge", "R1001");
			WaitForScreen("订单 R1001 尚未付款");
			Assert.True((bool)Server.Data["orders"]["R1002"]["paid"]);
			Server.Data["children"][0]["StarPoint"] = 30;
			// The VIP notice with ShowStarAction=1 must reload the balance, now 30 on the server,
			// and close the recharge view.
			UniWebView.Inject("uniwebview://OnReceiveVIPNotify?ShowStarAction=1");

			WaitForStars("30");
			Assert.Null(Player.Find("Recharge"));
		}

		[Fact]
		public void TheBackKeyAsksToQuitOrFirstClosesTheLock()
		{
			// With the parent lock on, the first back opens the child lock and the second closes
			// it. The third back, after the right code, brings up the quit prompt.
			SignIn(parentLock: "1");
			var select = OpenAccountSelect();
			var probe = select.gameObject.AddComponent<QuitProbe>();
			Player.RunFrames(2);
			Player.PressBack();
			Player.RunFrames(3);
			Assert.NotNull(Player.Find("ChildLock(Clone)"));
			Player.PressBack();
			Player.RunFrames(3);
			Assert.Null(Player.Find("ChildLock(Clone)"));

			Player.PressBack();
			Player.RunFrames(3);
			EnterCode("2468");
			WaitForScreen(CommonData.UIContent(200006));
			Player.Click(WaitForText("确定"));
			Assert.True(probe.Quit);
		}

		[Fact]
		public void AtTheTimeLimitTheChildLockLetsPlayGoOnEvenWhenPausedBeforeAnyStart()
		{
			// The time limit is a JSON string inside the clientcommonsetting string, hence the
			// double escaping. A limit of 0 is reached at once, and Pause before Begin covers
			// pausing before any start.
			ParentSetting.Set("{\"clientcommonsetting\":\"{\\\"ClientPlayTimeLimit\\\":\\\"0\\\"}\"}");
			AntiAddict.Pause();
			AntiAddict.Begin();

			Assert.True(Player.RunUntil(() => Player.Find("UIAntiAddict(Clone)") != null, 5), Player.Screen());
			Player.Click(WaitForText("确定"));
			// After the code the dialog closes, and with the limit still 0 it must come back
			// within 5.
			EnterCode("1111");
			Player.RunFrames(2);
			Assert.Null(Player.Find("UIAntiAddict(Clone)"));
			Assert.True(Player.RunUntil(() => Player.Find("UIAntiAddict(Clone)") != null, 5));
		}
	
		[Fact]
		public void TheAccountTestScreenPlaysTheStarsOverTheAccountScreen()
		{
			SignIn();
			UIAccountSelect select = OpenAccountSelect();

			// The star animation must be placed under the root of the account screen's object.
			new GameObject("Test").AddComponent<UITestintAccountSelect>().OnAddStarAniClick();

			Assert.Same(NGUITools.GetRoot(select.gameObject).transform, Object.FindObjectOfType<AnimationStar>().transform.parent);
		}
}
}
