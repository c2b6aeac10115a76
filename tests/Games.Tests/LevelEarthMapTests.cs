using System.Linq;
using CasualLib;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests
{
	public class LevelEarthMapTests : LevelEarthGame
	{
		/// <summary>
		/// The pointer sits at height 300 with only a horizontal delta, enough for the handlers
		/// that are called here without an event system.
		/// </summary>
		static PointerEventData Pointer(float x, float dx) => new PointerEventData(null) { position = new Vector2(x, 300), delta = new Vector2(dx, 0) };

		[Fact]
		public void TheEarthShowsTheFocusLevelBetweenItsNeighboursAndTurnsToTheNextOnADrag()
		{
			EnterLobby("2001");
			EnterMap<LevelSelectorFormNormalStatus>(2);

			// At focus level 2, rotations 0, 60 and 300 carry levels 2, 1 and 3.
			Assert.Equal(new[] { 2, 1, 3 }, new[] { 0, 60, 300 }.Select(o => Surface(o).Level));
			Assert.Equal(new[] { "SkyDesert", "Pyramid", "Cactus" }, Ids<LevelEarthBuilding>(Surface(0)));
			Assert.Equal(new[] { "SkyDesert", "Cactus" }, Ids<LevelEarthBuilding>(Surface(300)));
			var buttons = Surface(0).GetComponentsInChildren<KnowledgeCategoryButton>();
			Assert.Equal(new[] { "C201", "C202" }, buttons.Select(b => b.Id));
			// Only C202's lock image is enabled; C201 is open.
			Assert.Equal(new[] { false, true }, buttons.Select(b => b.GetComponentInChildren<KnowledgeCategoryButtonLockImage>().GetComponent<Image>().enabled));
			Assert.Equal("SkyDesert", earth.GetComponentInChildren<LevelSelectorBackground>().GetComponent<Image>().overrideSprite.name);

			var normal = selector.GetComponent<LevelSelectorFormNormalStatus>();
			// A drag of -30 (from 500 to 470) moves on to the next level. The earth turns to 60
			// and the surfaces become 3, 2 and 4, with only three kept.
			normal.OnBeginDrag(Pointer(500, 0));
			normal.OnDrag(Pointer(470, -30));
			normal.OnEndDrag(Pointer(470, 0));
			Until<LevelSelectorFormNextAlignmentStatus>(selector);
			Until<LevelSelectorFormNormalStatus>(selector);

			Assert.Equal(3, LevelEarthSetting.FocusLevel);
			Assert.Equal(60, Mathf.RoundToInt(earth.transform.rotation.eulerAngles.z));
			Assert.Equal(new[] { 3, 2, 4 }, new[] { 0, 60, 300 }.Select(o => Surface(o).Level));
			Assert.Equal(3, observer.GetComponentsInChildren<LevelEarthSurface>().Length);

			// The level-up status turns the earth from 60 toward 120 over several frames. After
			// three frames the angle lies strictly between them, and the portal status is reached
			// at 120.
			selector.GetComponent<StatusMachine>().Change<LevelSelectorFormLevelUpStatus>();
			Player.RunFrames(3);
			Assert.InRange(earth.transform.rotation.eulerAngles.z, 60.1f, 119.9f);
			Until<LevelSelectorFormPortalStatus>(selector);
			Assert.Equal(120, Mathf.RoundToInt(earth.transform.rotation.eulerAngles.z));
		}

		[Fact]
		public void ACategoryTappedWhileAnotherFingerTurnsTheEarthOpensOverTheOneFocusSurface()
		{
			EnterLobby("2001");
			EnterMap<LevelSelectorFormNormalStatus>(2);
			var normal = selector.GetComponent<LevelSelectorFormNormalStatus>();
			// A drag of 5 is still in progress when the category is tapped, and the selector must
			// still end with a single surface, that of level 2.
			normal.OnBeginDrag(Pointer(500, 0));
			normal.OnDrag(Pointer(505, 5));
			Click(Category("C201"));
			Until<KnowledgeSelectorFormNormalStatus>(selector);
			Assert.Single(observer.GetComponentsInChildren<LevelEarthSurface>(), s => s.Level == 2);
		}

		[Fact]
		public void ADragPastTheFirstLevelBouncesBack()
		{
			EnterLobby("2002");
			EnterMap<LevelSelectorFormNormalStatus>(1);
			var normal = selector.GetComponent<LevelSelectorFormNormalStatus>();
			// A drag of +30 at level 1 would go below the first level, so the earth aligns back
			// and the focus stays at 1.
			normal.OnBeginDrag(Pointer(470, 0));
			normal.OnDrag(Pointer(500, 30));
			normal.OnEndDrag(Pointer(500, 0));
			Until<LevelSelectorFormNextAlignmentStatus>(selector);
			Until<LevelSelectorFormNormalStatus>(selector);

			Assert.Equal(1, LevelEarthSetting.FocusLevel);
			Assert.Equal(1, Surface(0).Level);
		}

		[Fact]
		public void AFirstVisitWelcomesThenShowsTheMissionOverTheLevelBuiltAndPreviewsIt()
		{
			// With seen false no seen keys are written, so the welcome box and the mission box
			// both appear.
			EnterLobby("2002", seen: false);
			EnterMap<LevelSelectorFormPortalStatus>(1);
			var wellcome = Box<UILevelEarthWellcomeMessageBox>();
			Assert.Contains("你现在处于第1级别", Said(wellcome));
			Click(wellcome, "close");

			var mission = Box<UILevelEarthMissionMessageBox>();
			Assert.Contains("等级 1", Said(mission));
			// Pyramid is among the surface's buildings while the mission box shows and gone after
			// the preview.
			Assert.Contains("Pyramid", Ids<LevelEarthBuilding>(Surface(0)));
			Click(mission);
			Until<LevelSelectorFormPreviewStatus>(selector);
			Until<LevelSelectorFormNormalStatus>(selector);

			Assert.DoesNotContain("Pyramid", Ids<LevelEarthBuilding>(Surface(0)));
			// The first visit leaves the mission seen as "0" and the selector form marked as seen.
			Assert.Equal("0", PlayerPrefs.GetString("LevelEarthMissionSeen_2002"));
			Assert.Equal("True", PlayerPrefs.GetString("LevelSelectorFormSeen_2002"));
		}

		[Fact]
		public void NewProgressShowsTheUnlockedCategoriesThenTheLevelUp()
		{
			EnterLobby("2002");
			// The stored level-up stays at 1 while the server moves the child to level 2 with C201
			// unlocked, so the map shows the unlock box and then the level-up text, and stores 2
			// afterwards.
			PlayerPrefs.SetInt("LevelEarthLevelUp_2002", 1);
			var progress = Server.Data["levelEarth"]["progress"]["2002"];
			progress["Level"] = 2;
			progress["Levels"].AsArray().Add(System.Text.Json.Nodes.JsonNode.Parse(
				"{\"Level\":2,\"Lock\":false,\"Progress\":0,\"Categories\":[\"C201\"],\"Knowledges\":[]}"));
			ReloadProgress();
			EnterMap<LevelSelectorFormPortalStatus>(2);

			var unlocked = Box<UILevelEarthUnlockSuccessMessageBox>();
			Player.RunFrames(1);
			// The unlock box fills its category buttons a frame after it appears.
			Assert.Equal(new[] { "C201" }, Ids<KnowledgeCategoryButton>(unlocked));
			Click(unlocked);
			Assert.Equal("恭喜升级！你现在是等级 2", CloseTextBox());
			Until<LevelSelectorFormNormalStatus>(selector);

			Assert.False(PlayerProgressDifferent.IsHasUnlockKnowledgeCategory(2));
			Assert.Equal(2, PlayerPrefs.GetInt("LevelEarthLevelUp_2002"));
		}

		[Fact]
		public void BuyingALockedLevelWithStarPointsOpensItsFirstCategorysQuizzesAndRebuildsTheMap()
		{
			RescueQuiz();
			EnterLobby("2001");
			EnterMap<LevelSelectorFormNormalStatus>(3);
			Click(Category("C301"));
			var box = Box<UILevelEarthUnlockMessageBox>();
			Player.RunFrames(1);
			// The box's texts, read a frame after it opens, are the level label, then 30, then 15.
			Assert.Equal(new[] { "等级 3", "30", "15" }, box.GetComponentsInChildren<Text>().Select(t => t.text));
			Click(box, "StarPoint");

			Assert.Equal("购买成功", CloseTextBox());
			Click(Box<UILevelEarthUnlockSuccessMessageBox>());
			Until<LevelSelectorFormNormalStatus>(selector);

			Assert.False(PlayerProgress.IsLevelLock(3));
			Assert.False(Category("C301").GetComponentInChildren<KnowledgeCategoryButtonLockImage>().GetComponent<Image>().enabled);
			// After the purchase the server's first child has 5 StarPoint.
			Assert.Equal(5, Server.Data["children"][0]["StarPoint"].GetValue<long>());
			Click(Category("C301"));
			// The bought level's first category must then open its quizzes.
			PlayKnowledge("C301K1");
		}

		[Fact]
		public void WithoutTheBalanceALevelStaysLockedAndAnOpenLevelIsNotSold()
		{
			EnterLobby("2002");
			EnterMap<LevelSelectorFormNormalStatus>(2);
			Click(Category("C201"));
			// Paying with Ucoin fails with a text box and the level stays locked.
			Click(Box<UILevelEarthUnlockMessageBox>(), "Ucoin");
			Assert.Equal("余额不足", CloseTextBox());
			Assert.True(PlayerProgress.IsLevelLock(2));

			// Back leaves the map for the lobby status before the map is entered again at level 1.
			GameStatusMachine.Back();
			EnterMap<LevelSelectorFormNormalStatus>(1);
			Click(Category("C102"));
			// C102 belongs to an open level, so it is refused with a text box and the server's
			// second child keeps 0 Ucoin.
			Assert.Equal("此等级用户已解锁", CloseTextBox());
			Assert.Equal(0, Server.Data["children"][1]["Ucoin"].GetValue<long>());
		}

		[Fact]
		public void AFinishedLevelLeftOutOfTheProgressOpensEveryCategoryAndItsQuizzes()
		{
			RescueQuiz();
			// Level 1's entry is removed from child 2001's progress before the lobby loads, yet
			// C102 still opens and its quiz is played.
			Server.Data["levelEarth"]["progress"]["2001"]["Levels"].AsArray().RemoveAt(0);
			EnterLobby("2001");
			EnterMap<LevelSelectorFormNormalStatus>(1);
			Click(Category("C102"));
			PlayKnowledge("C102K1");
		}

		[Fact]
		public void ATrialChildUnlockingItsOwnLevelRegistersFirstAndComesBackToTheMap()
		{
			EnterLobby("2002");
			// A trial flag set after the lobby has loaded routes the unlock through the register
			// boxes.
			PlayerPrefs.SetString("IsInTrial", "1");
			EnterMap<LevelSelectorFormNormalStatus>(1);
			Click(Category("C102"));
			var trial = Box<UIInTrialLevelEarthUnlockMessageBox>();
			Assert.Equal("等級 1", Said(trial));
			Click(trial, "register");
			Click(Box<UIInTrialMessageBox>(), "Register");
			Player.RunFrames(2);
			// The login-success call that UniWebView would receive is injected with IsInTrial=0,
			// ending the trial.
			UniWebView.Inject("uniwebview://OnReceiveLoginSuccessNotify?IsInTrial=0");

			Until<RegisterStatus>();
			Until<LevelSelectorFormNormalStatus>(selector);
			Assert.Equal("0", PlayerPropertiy.IsInTrial);
			// After registering, the trial flag reads "0" and the trial unlock flow object is
			// gone.
			Assert.Null(Player.Find("UIInTrialUnlockFlow"));
		}

		[Fact]
		public void ATrialChildBuyingRegistersAndReturnsToTheMapNotTheLobby()
		{
			EnterLobby("2002");
			PlayerPrefs.SetString("IsInTrial", "1");
			EnterMap<LevelSelectorFormNormalStatus>(2);
			Click(Category("C201"));
			Click(Box<UILevelEarthUnlockMessageBox>(), "Ucoin");
			Click(Box<UIInTrialMessageBox>(), "Register");
			Player.RunFrames(2);
			UniWebView.Inject("uniwebview://OnReceiveLoginSuccessNotify?IsInTrial=0");

			Until<RegisterStatus>();
			Until<LevelSelectorFormNormalStatus>(selector);
			Assert.False(Is<LobbyStatus>());
			// Registering does not complete the purchase: the level stays locked and the map, not
			// the lobby, is shown.
			Assert.True(PlayerProgress.IsLevelLock(2));
		}
	}
}
