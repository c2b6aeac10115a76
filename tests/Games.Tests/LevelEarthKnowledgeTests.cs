using System.Linq;
using System.Threading;
using CasualLib;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests
{
	public class LevelEarthKnowledgeTests : LevelEarthGame
	{
		/// <summary>
		/// A button's state groups sit under its "Star" child, and the shown group is the one at
		/// alpha 1.
		/// </summary>
		static CanvasGroup Group(KnowledgeButton button, string name) => button.transform.Find("Star/" + name).GetComponent<CanvasGroup>();

		/// <summary>
		/// The game-wide status is waited for here on the status machine object. The form's own
		/// statuses are waited for on the selector.
		/// </summary>
		void OpenCategory(string id)
		{
			Click(Category(id));
			Until<KnowledgeSelectorStatus>();
		}

		[Fact]
		public void OpeningACategoryRaisesTheInsideWithItsKnowledgeButtonsAndBackLowersIt()
		{
			EnterLobby("2001");
			// Without this child's seen key the selector shows its welcome box, which is closed
			// further down.
			PlayerPrefs.DeleteKey("KnowledgeSelectorFormSeen_2001");
			EnterMap<LevelSelectorFormNormalStatus>(2);
			// The cactus and the pyramid are read before the category opens so that their state
			// while risen and after going back can be compared.
			var cactus = Surface(0).GetComponentsInChildren<LevelEarthBuilding>().First(b => b.Id == "Cactus").Setup;
			var pyramid = Surface(0).GetComponentsInChildren<LevelEarthBuilding>().First(b => b.Id == "Pyramid").GetComponent<Image>();
			var category = Category("C201").transform;
			float y = category.localPosition.y;
			OpenCategory("C201");
			Until<KnowledgeSelectorFormMoveAwayStatus>(selector);
			Thread.Sleep(1000);
			Until<KnowledgeSelectorFormRiseStatus>(selector);
			// While the inside is raised, the cactus leans past -30, the category button has
			// dropped by more than 1400 and the pyramid has almost faded out.
			Assert.True(cactus.Angle < -30);
			Assert.True(category.localPosition.y < y - 1400);
			Assert.True(pyramid.color.a < 0.1f);

			Click(Box<UIKnowledgeWellcomeMessageBox>());
			Until<KnowledgeSelectorFormNormalStatus>(selector);
			Assert.Equal(-800, earth.transform.localPosition.y);
			var buttons = observer.GetComponentInChildren<LevelEarthInside>().GetComponentsInChildren<KnowledgeButton>();
			Assert.Equal(new[] { "C201K1", "C201K2", "C202K1", "C202K2" }, buttons.Select(b => b.Id));
			Assert.Equal(new[] { 220f, 440, 660, 880 }, buttons.Select(b => b.transform.localPosition.x));
			Assert.Equal(new[] { 0f, 125, 0, 125 }, buttons.Select(b => b.transform.localPosition.y));
			Assert.Equal(new Vector2(1540, 100), ((RectTransform)buttons[0].transform.parent).sizeDelta);
			Assert.Equal(new[] { "认识6到10", "10以内的顺序", "认识动物", "认识水果" }, buttons.Select(b => b.GetComponent<Text>().text));
			// For each button, the first of the three groups at alpha 1 is taken: C201K1 is
			// answering, C201K2 correcting, and both C202 knowledges locked.
			Assert.Equal(new[] { "Answering", "Correcting", "Locking", "Locking" },
				buttons.Select(b => new[] { "Answering", "Correcting", "Locking" }.First(g => Group(b, g).alpha == 1)));
			Assert.Equal(new[] { "Pass" }, Ids<KnowledgeButtonTag>(buttons[1]));
			// The ring's fill is waited for, for up to five seconds, rather than read at once.
			Assert.True(Player.RunUntil(() => Group(buttons[0], "Answering").GetComponentInChildren<Image>().fillAmount == 0.5f, 5));

			// A locked knowledge answers with a plain text box, whose text is checked before the
			// box is closed.
			Click(buttons[2]);
			Assert.Equal("未设计的流程", CloseTextBox());
			selector.GetComponent<KnowledgeSelectorForm>().OnBackButtonClick();
			Until<KnowledgeSelectorFormMoveInStatus>(selector);
			Thread.Sleep(1500);
			Until<LevelSelectorFormNormalStatus>(selector);
			// After going back, the earth returns from -800 to -1295, the inside is removed, the
			// cactus is back at -18 and the pyramid is opaque again.
			Assert.Equal(-1295, earth.transform.localPosition.y);
			Assert.Null(observer.GetComponentInChildren<LevelEarthInside>());
			Assert.Equal(-18, cactus.Angle, 0.5);
			Assert.Equal(1, pyramid.color.a);
		}

		[Fact]
		public void RisenProgressPreviewsTheLevelThenShowsTheCompletedKnowledgeStarsAndScores()
		{
			EnterLobby("2001");
			// Index 1 in Levels is level 2. The progress, the new C202 category and the knowledge
			// values are changed on the server after the lobby has loaded, and become current only
			// through the reload.
			var level2 = Server.Data["levelEarth"]["progress"]["2001"]["Levels"][1];
			level2["Progress"] = 0.75;
			level2["Categories"].AsArray().Add("C202");
			level2["Knowledges"][0]["value"] = 0.8;
			level2["Knowledges"][2] = System.Text.Json.Nodes.JsonNode.Parse("{\"id\":\"C202K1\",\"value\":1,\"status\":\"correcting\",\"tag\":\"Pass\"}");
			ReloadProgress();
			// The newly unlocked C202 sends the map through its portal status, with an unlock box
			// that must be closed first.
			EnterMap<LevelSelectorFormPortalStatus>(2);
			Click(Box<UILevelEarthUnlockSuccessMessageBox>());
			Until<LevelSelectorFormNormalStatus>(selector);

			OpenCategory("C201");
			Until<KnowledgeSelectorFormPreviewOldStatus>(selector);
			Until<KnowledgeSelectorFormPreviewCurrentStatus>(selector);
			var completed = Box<UICompleteKnowledgeMessageBox>();
			Assert.Equal("认识动物", Said(completed));
			Click(completed);
			Until<KnowledgeSelectorFormNormalStatus>(selector);
			Assert.NotNull(childInfo.GetComponentInChildren<AnimationStar>());

			var answering = Knowledge("C201K1");
			Wait(() => answering.GetComponentInChildren<KnowledgeButtonScoreEffect>());
			var score = Group(answering, "Scoring").GetComponent<Text>();
			// C201K1 was at 0.5 and is now 0.8, so its score effect shows 0.8 − 0.5 = "+30%", the
			// fill settles at 0.8 and the score text is then cleared.
			Assert.True(Player.RunUntil(() => score.text == "+30%", 5));
			Until<KnowledgeButtonGroupNormalStatus>(Group(answering, "Answering").gameObject);
			Assert.Equal(0.8f, Group(answering, "Answering").GetComponentInChildren<Image>().fillAmount, 3);
			Assert.Equal("", score.text);
			// Once the score has been shown, the knowledge no longer counts as changed.
			Assert.False(PlayerProgressDifferent.IsKnowledgeProgressChange("C201K1"));
			Assert.Equal(1, Group(Knowledge("C202K1"), "Correcting").alpha);
			Assert.True(Player.RunUntil(() => childInfo.GetComponent<Canvas>().sortingOrder == 1, 5));
		}

		[Fact]
		public void PlayingAKnowledgesQuizRaisesItsProgressAndComesBackToItsCategory()
		{
			RescueQuiz();
			EnterLobby("2002");
			EnterMap<LevelSelectorFormNormalStatus>(1);
			OpenCategory("C101");
			var main = PlayKnowledge("C101K2");
			Assert.True(Player.RunUntil(() => !main.Mask.activeSelf, 20), Player.Screen());
			// Only an active answer board marked right (rightorwrong == 1) is tapped, after the
			// quiz's mask has gone.
			Tap(main.Anscon.allans.First(a => a.activeInHierarchy && a.GetComponent<G4_ansboard>().rightorwrong == 1));
			Assert.True(RunUntilScene("LevelEarth"), Player.Screen());
			// Coming back loads LevelEarth again, which drops the objects built in code, so they
			// are built once more.
			BuildScene();

			var completed = Box<UICompleteKnowledgeMessageBox>();
			Assert.Equal("比较多少", Said(completed));
			// After this single knowledge, level 1's progress stands at 0.25.
			Assert.Equal(0.25f, PlayerProgress.LevelProgress(1));
			Click(completed);
			Until<KnowledgeSelectorFormNormalStatus>(selector);
			Assert.True(Is<KnowledgeSelectorStatus>());
			Assert.Equal(1 / 3f, observer.GetComponentInChildren<Scrollbar>().value, 3);
			// The selector opens on the played knowledge's category with the inside's scrollbar at
			// a third, and the focus knowledge is then cleared.
			Assert.Equal("", LevelEarthSetting.FocusKnowledge);
			Wait(() => Knowledge("C101K2").GetComponentInChildren<KnowledgeButtonScoreEffect>());
			Assert.Equal(1, Group(Knowledge("C101K2"), "Correcting").alpha);
		}
	}
}
