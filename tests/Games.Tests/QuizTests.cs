/*
 * Plays the quiz games end to end against the fake server of the Game test base. Each test edits
 * the served quiz data or sets the player statics, then starts either a pretest through
 * QuizManager or one game through QuizScenes. It taps answer boards chosen by their right-or-wrong
 * flag and waits with Player.RunUntil until the expected screen, scene or server record shows up.
 * Pretests chain the exam's game scenes and end on a success board or a report page. Single games
 * post a record to Server.Data["quiz"]["records"] and return to the Lobby.
 */
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	public class QuizTests : Game
	{
		// the quiz's state is static, as in the game: no pretest left over from another test
		public QuizTests() { QuizSaveData.InitialAll(); }

		// a question of the server's data, to change before a game asks for it
		JsonNode Question(string qid) => Server.Data["quiz"]["questions"].AsArray().First(q => (string)q["qid"] == qid);

		// a sound question with no tip sound
		void SoundWithoutTip(string qid)
		{
			// Edits the served question in place, giving it type S, the single sound three.mp3 and
			// an empty qdsound; the sound tests then wait for a clip named three.
			var q = Question(qid);
			(q["qtype"], q["ques"], q["qdsound"]) = ("S", new JsonArray("three.mp3"), "");
		}

		/// <summary>
		/// The child id and the exam are set before getquiz is called, because the pretest request
		/// starts from that call.
		/// </summary>
		void StartPretest(string exam)
		{
			PlayerPrefs.SetString("cid", "2001");
			QuizSaveData.ExamID = exam;
			new GameObject("ClassroomMenu").AddComponent<QuizManager>().getquiz();
		}

		[Fact]
		public void APretestGoesToItsFirstGameWithTheQuestions()
		{
			StartPretest("EX1");

			// The passing message is Player.Screen(), so a failure shows what was on screen
			// instead of a bare false.
			Assert.True(RunUntilScene("Game_Rescue"), Player.Screen());
			Assert.True(QuizSaveData.IsPlayingQuiz);
			// EX1 lists Game_Rescue and then Game_FakeMonkey, which is why the test waits for the
			// rescue scene first.
			Assert.Equal(new[] { "Game_Rescue", "Game_FakeMonkey" }, Enumerable.Range(0, 2).Select(i => (string)QuizSaveData.GameJsonArray[i]));
			Assert.Equal(2, QuizSaveData.OneGameStage);
			Assert.Equal("EX1.unity3d", QuizSaveData.AssetBundleName);
			Assert.Equal((string)QuizSaveData.QuizAllData["question"]["token"], QuizSaveData.Access_token_pretest);
		}

		[Fact]
		public void AnUnknownPretestStaysAndClearsTheQuiz()
		{
			StartPretest("EX9");

			// An unknown exam loads no scene, and the quiz is cleared: the exam id goes back to ""
			// and IsPlayingQuiz to false.
			Assert.True(Player.RunUntil(() => QuizSaveData.ExamID == "", 20));
			Assert.False(QuizSaveData.IsPlayingQuiz);
			Assert.Null(Application.loadedLevelName);
		}
	
		/// <summary>
		/// Picks the first active board whose rightorwrong equals the given value; in these tests 1
		/// gives the right answer and 2 a wrong one.
		/// </summary>
		static void Answer(G4_MainGame main, int rightOrWrong) =>
			Tap(main.Anscon.allans.First(a => a.activeInHierarchy && a.GetComponent<G4_ansboard>().rightorwrong == rightOrWrong));

		/// <summary>
		/// The tip label with its "题目说明:" prefix and a hidden mask together mean the question is
		/// shown and taps reach the boards.
		/// </summary>
		static bool AskedAndOpen(G4_MainGame main, string tip) =>
			Player.RunUntil(() => main.Qcon.questip.text == "题目说明:" + tip && !main.Mask.activeSelf, 20);

		[Fact]
		public void ARescueGameTakesWrongAndRightAnswersThenPostsItsRecord()
		{
			PlayerPropertiy.ChildId = "2001";
			LevelEarthSetting.FocusLevel = 1;
			var main = QuizScenes.Rescue();

			// After a wrong answer the same question is asked again, so one question can hold both
			// a wrong serial and a right one.
			Assert.True(AskedAndOpen(main, "找出苹果"), Player.Screen());
			Answer(main, 2);
			Assert.True(AskedAndOpen(main, "找出苹果"));
			Answer(main, 1);
			Assert.True(AskedAndOpen(main, "听一听，选数字"));
			Assert.Equal(new[] { "三", "五", "七" }, main.Anscon.allans.Take(3).Select(a => a.GetComponent<G4_ansboard>().Anstext.text));
			Assert.True(Player.RunUntil(() => main.Soundcon.quessource.clip?.name == "three", 5));
			Assert.Equal("tip_number", main.Soundcon.questipsource.clip.name);
			// One star per question: after Q41, answered wrong and then right, star 0 is full and
			// star 1 is still empty.
			var stars = Object.FindObjectOfType<ScoreBoardSet>().StarArray.Select(s => s.GetComponent<ScoreBoardStar>().Star.transform).ToArray();
			Assert.Equal(new[] { 1f, 0f }, stars.Take(2).Select(s => s.localScale.x));
			Answer(main, 1);
			// Waiting for the feedback sound comes before the star check, as the second star is
			// only checked as full after that sound is set.
			Assert.True(Player.RunUntil(() => main.FeedBackControl.SoundSource.clip != null, 10));
			Assert.Equal(1f, stars[1].localScale.x);

			Assert.True(RunUntilScene("Lobby"), Player.Screen());
			var record = Server.Data["quiz"]["records"][0];
			Assert.Equal("XQG20004", (string)record["gameid"]);
			// Traced: Q41 was tapped wrong (412) and then right (411), so it has correct 0; Q42
			// was right at once, so its wrans_serials is empty and correct is 1.
			Assert.Equal("[{\"ans_serials\":[411],\"wrans_serials\":[412],\"gameid\":\"XQG20004\",\"qid\":\"Q41\",\"correct\":0},"
				+ "{\"ans_serials\":[421],\"wrans_serials\":[],\"gameid\":\"XQG20004\",\"qid\":\"Q42\",\"correct\":1}]",
				record["data"]["result"].ToJsonString());
		}
	
		[Fact]
		public void RescuesBackButtonLeavesForTheLobby()
		{
			PlayerPropertiy.ChildId = "2001";
			LevelEarthSetting.FocusLevel = 1;
			var main = QuizScenes.Rescue();
			Assert.True(AskedAndOpen(main, "找出苹果"), Player.Screen());

			// A new collider object named btnback is tapped rather than a button from the scene,
			// and that is enough to reach the Lobby.
			Tap(new GameObject("btnback", typeof(BoxCollider)));

			Assert.True(RunUntilScene("Lobby"), Player.Screen());
		}

		[Fact]
		public void AFastLoginScoreThatFailsOffersToSkipToTheParentSetupPage()
		{
			QuizSaveData.IsFastLogin = 1;
			StartPretest("EX1");
			Assert.True(RunUntilScene("Game_FakeMonkey"), Player.Screen());
			// With the server stopped the score post fails, and a fast login then offers the
			// "略过测评" choice instead of leaving.
			Server.Stop();
			new GameObject("Score").AddComponent<QuizSendData>().postdata();

			Player.Click(WaitForText("略过测评"));

			Assert.True(RunUntilScene("ExperiencePretestReport"), Player.Screen());
			UniWebView page = null;
			Assert.True(Player.RunUntil(() => (page = Object.FindObjectOfType<UniWebView>()) != null, 5), Player.Screen());
			// The report scene opens a web view on the parent setup page with IsFastLogin=true in
			// its query.
			Assert.Contains("appwebview/signup_parentsetup?IsFastLogin=true", page.url);
		}
	
		[Fact]
		public void AGamesBackButtonInAFastLoginOffersToGoToTheReport()
		{
			QuizSaveData.IsFastLogin = 1;
			WebViewLobbyGameNotify.FastGameTemp = 1;
			// A camera and a G1_Btncontrol are all this test builds; no quiz scene is loaded
			// before the back tap.
			new GameObject("Camera").AddComponent<Camera>();
			new GameObject("Game").AddComponent<G1_Btncontrol>();
			Tap(new GameObject("btnback", typeof(BoxCollider)));

			// The prompt shows the texts of UI content 800001 and 800002; clicking the first leads
			// to the report and sets the skip flow.
			GameObject back = WaitForText(CommonData.UIContent(800001));
			Assert.Contains(CommonData.UIContent(800002), Player.Screen());
			Player.Click(back);

			Assert.True(RunUntilScene("ExperiencePretestReport"), Player.Screen());
			Assert.Equal(QuizFlowControl.SkipExperiencePretest, QuizSaveData.flowControl);
		}

		/// <summary>
		/// Same wait as AskedAndOpen for games whose question controller is reached through other
		/// fields.
		/// </summary>
		static bool Open(UILabel tip, GameObject mask, string text) =>
			Player.RunUntil(() => tip.text == "题目说明:" + text && !mask.activeSelf, 20);

		static void Hit(G1_MainGame main, bool right) =>
			Tap(main.Monkeys.First(m => m.gameObject.activeInHierarchy && m.rightorwrong == right).gameObject);

		[Fact]
		public void APretestGoesFromRescueToFakeMonkeyAndItsSuccessBoardIsLeftByItsBackButton()
		{
			// Registering the scene starts lets the pretest load each real game scene by name as
			// it moves on.
			Player.SetSceneStart("Game_Rescue", typeof(QuizScenes.RescueScene));
			Player.SetSceneStart("Game_FakeMonkey", typeof(QuizScenes.FakeMonkeyScene));
			string lobbyList = MainServer.ParentDisplayListAllUrl;
			// A lobby list cached before the pretest has to be gone by the end of the pretest.
			CasualLib.WebLoaderMemoryCache<string>.Set(lobbyList, "the lobby's list before the pretest");
			Question("Q21")["qdsound"] = "";
			StartPretest("EX1");
			Assert.True(RunUntilScene("Game_Rescue"), Player.Screen());
			var rescue = Object.FindObjectOfType<G4_MainGame>();
			Assert.True(AskedAndOpen(rescue, "找出苹果"), Player.Screen());
			Answer(rescue, 1);
			Assert.True(AskedAndOpen(rescue, "听一听，选数字"));
			Answer(rescue, 1);

			Assert.True(RunUntilScene("Game_FakeMonkey"), Player.Screen());
			// The two rescue answers are held in QuizSendGamedata and carried into the next game.
			Assert.Equal(2, QuizSaveData.QuizSendGamedata.Count);
			var monkey = Object.FindObjectOfType<G1_MainGame>();
			Assert.True(Open(monkey.Qcon.questip, monkey.Mask, "算一算"), Player.Screen());
			Assert.Equal("1+1=?", monkey.Qcon.questxt.text);
			Hit(monkey, false);
			Hit(monkey, true);
			Assert.True(Open(monkey.Qcon.questip, monkey.Mask, "找出小狗"), Player.Screen());
			Hit(monkey, true);

			QuizSuccessBoard board = null;
			// Four questions in all, and three were right at the first tap (Q41, Q42 and the
			// second monkey question), hence 3 stars and "3 of 4".
			Assert.True(Player.RunUntil(() => (board = Object.FindObjectOfType<QuizSuccessBoard>()) != null && board.StarNum.text == "3", 20), Player.Screen());
			Assert.Equal("答对了3题，共4题", board.Contenttext.text);
			Assert.False(CasualLib.WebLoaderMemoryCache<string>.IsHas(lobbyList));
			// The three stars are added to the child's StarPoint on the server: 20 + 3.
			Assert.Equal(20 + 3, Server.Data["children"][0]["StarPoint"].GetValue<long>());
			Assert.False(QuizSaveData.IsPlayingQuiz);
			Tap(board.transform.Find("gobackbtn").gameObject);
			Assert.True(RunUntilScene("Lobby"), Player.Screen());
		}
	
		static void Grab(G2_MainGame main, bool right) =>
			Tap(main.Anscon.allans.First(a => a.activeInHierarchy && a.GetComponent<G2_ansboard>().rightorwrong == right));

		[Fact]
		public void AValleyGameClearsItsStagesAndPostsItsRecord()
		{
			PlayerPropertiy.ChildId = "2001";
			LevelEarthSetting.FocusLevel = 1;
			SoundWithoutTip("Q31");
			var main = QuizScenes.Valley();

			// The wrong grab asks the same question again, so the record below reads correct 0 and
			// then 1.
			Assert.True(Open(main.Qcon.questip, main.Mask, "哪个是太阳"), Player.Screen());
			Assert.True(Player.RunUntil(() => main.Soundcon.quessource.clip?.name == "three", 5));
			Grab(main, false);
			Assert.True(Open(main.Qcon.questip, main.Mask, "哪个是太阳"));
			Grab(main, true);
			Assert.True(Open(main.Qcon.questip, main.Mask, "选一选"), Player.Screen());
			Assert.Equal("大的反义词", main.Qcon.questxt.text);
			Grab(main, true);

			Assert.True(RunUntilScene("Lobby"), Player.Screen());
			var record = Server.Data["quiz"]["records"][0];
			Assert.Equal("XQG20003", (string)record["gameid"]);
			Assert.Equal(new[] { 0, 1 }, record["data"]["result"].AsArray().Select(r => r["correct"].GetValue<int>()));
			// Only the second question was right at the first tap, so one star is added: 20 + 1.
			Assert.Equal(20 + 1, Server.Data["children"][0]["StarPoint"].GetValue<long>());

			// a server with no questions for it (status 0): the game goes back to the Lobby
			Server.Data["quiz"]["questions"].AsArray().Clear();
			var again = QuizScenes.Valley();
			// Unity's == treats a destroyed component as null, so this waits until the game has
			// torn itself down.
			Assert.True(Player.RunUntil(() => again == null, 20), Player.Screen());
		}
	
		/// <summary>
		/// Waits until the mask is gone and a matching board is active, not yet used up (isover)
		/// and back at full scale, then taps it; a board that is still animating is skipped.
		/// </summary>
		static void Touch(G5_MainGame main, bool right)
		{
			G5_ansboard board = null;
			Assert.True(Player.RunUntil(() => !main.Mask.activeSelf && (board = main.Anscon.allans.Select(a => a.GetComponent<G5_ansboard>())
				.FirstOrDefault(b => b.gameObject.activeSelf && !b.isover && b.rightorwrong == right && b.transform.localScale.x == 1)) != null, 20), Player.Screen());
			Tap(board.gameObject);
		}

		[Fact]
		public void APretestFromComboThroughWaterBallToRescuePostsEachAnswerUnderItsQuestion()
		{
			Player.SetSceneStart("Game_Combo", typeof(QuizScenes.ComboScene));
			Player.SetSceneStart("Game_WaterBall", typeof(QuizScenes.WaterBallScene));
			Player.SetSceneStart("Game_Rescue", typeof(QuizScenes.RescueScene));
			StartPretest("EX3");
			Assert.True(RunUntilScene("Game_Combo"), Player.Screen());
			var main = Object.FindObjectOfType<G5_MainGame>();

			// The first board's label turning "5" marks the combo question as laid out, before the
			// order 5, 4, 6 is checked.
			Assert.True(Player.RunUntil(() => main.Anscon.allans[0].GetComponent<G5_ansboard>().Label.text == "5", 20), Player.Screen());
			Assert.Equal(new[] { "5", "4", "6" }, main.Anscon.allans.Where(a => a.activeSelf).Select(a => a.GetComponent<G5_ansboard>().Label.text));
			Assert.Equal("Combo_TA", main.TAcon.path);
			Assert.NotNull(Object.FindObjectOfType<QuiizTitle>());
			Touch(main, true);
			Assert.True(RunUntilScene("Game_WaterBall"), Player.Screen());
			var water = Object.FindObjectOfType<G6_MainGame>();
			Assert.True(Open(water.Qcon.questip, water.Mask, "减一减"), Player.Screen());
			Tap(water.Anscon.allans.First(a => a.activeSelf && a.GetComponent<G6_ansboard>().rightorwrong));
			Assert.True(RunUntilScene("Game_Rescue"), Player.Screen());
			var rescue = Object.FindObjectOfType<G4_MainGame>();
			Assert.True(AskedAndOpen(rescue, "找出苹果"), Player.Screen());
			Answer(rescue, 1);

			Assert.True(Player.RunUntil(() => Object.FindObjectOfType<QuizSuccessBoard>()?.StarNum.text == "3", 20), Player.Screen());
			// Each posted answer stays under its own question id across the three games: Q51, Q61
			// and then Q41.
			Assert.Equal(new[] { "Q51[511]", "Q61[611]", "Q41[411]" },
				Server.Data["quiz"]["scores"][0]["data"]["result"].AsArray().Select(r => (string)r["qid"] + r["ans_serials"].ToJsonString()));
		}

		[Fact]
		public void AComboGameIsPlayedByTouchesToItsRecord()
		{
			PlayerPropertiy.ChildId = "2001";
			LevelEarthSetting.FocusLevel = 2;
			var main = QuizScenes.Combo();

			// Touch waits for each question to open by itself, so the three taps can follow one
			// another with no waits in between.
			Touch(main, false);
			Touch(main, true);
			Touch(main, true);

			Assert.True(RunUntilScene("Lobby"), Player.Screen());
			var record = Server.Data["quiz"]["records"][0];
			Assert.Equal("XQG20006", (string)record["gameid"]);
			Assert.Equal("[{\"ans_serials\":[511],\"wrans_serials\":[512],\"gameid\":\"XQG20006\",\"qid\":\"Q51\",\"correct\":0},"
				+ "{\"ans_serials\":[521],\"wrans_serials\":[],\"gameid\":\"XQG20006\",\"qid\":\"Q52\",\"correct\":1}]",
				record["data"]["result"].ToJsonString());
		}
	
		[Fact]
		public void WaterBallsMonstersHoldUpTheAnswersAndAWaterBallAnswersThemToTheRecord()
		{
			PlayerPropertiy.ChildId = "2001";
			LevelEarthSetting.FocusLevel = 2;
			SoundWithoutTip("Q61");
			var main = QuizScenes.WaterBall();

			Assert.True(Open(main.Qcon.questip, main.Mask, "减一减"), Player.Screen());
			Assert.True(Player.RunUntil(() => main.Qcon.Soundcon.quessource.clip?.name == "three", 5));
			// The boards are taken once and reused; for the second question boards[0] is still the
			// right one (621).
			var boards = main.Anscon.allans.Where(a => a.activeSelf).Select(a => a.GetComponent<G6_ansboard>()).ToArray();
			Assert.Equal(new[] { "2", "1", "3" }, boards.Select(b => b.Label.text));
			// The answers are tapped only after every board's picture has reached full height.
			Assert.True(Player.RunUntil(() => boards.All(b => b.picall.transform.localScale.y == 1), 5));
			Assert.Equal("WaterBall_Monster", boards[0].MonsterAni.path);

			// boards[2] is the wrong answer (613) and boards[0] the right one (611), so Q61 is
			// recorded with correct 0.
			Tap(boards[2].gameObject);
			Assert.True(Open(main.Qcon.questip, main.Mask, "减一减"), Player.Screen());
			Tap(boards[0].gameObject);
			Assert.True(Open(main.Qcon.questip, main.Mask, "再减一减"), Player.Screen());
			Assert.Equal("5-2=?", main.Qcon.questxt.text);
			Tap(boards[0].gameObject);

			Assert.True(RunUntilScene("Lobby"), Player.Screen());
			var record = Server.Data["quiz"]["records"][0];
			Assert.Equal("XQG20005", (string)record["gameid"]);
			Assert.Equal("[{\"ans_serials\":[611],\"wrans_serials\":[613],\"gameid\":\"XQG20005\",\"qid\":\"Q61\",\"correct\":0},"
				+ "{\"ans_serials\":[621],\"wrans_serials\":[],\"gameid\":\"XQG20005\",\"qid\":\"Q62\",\"correct\":1}]",
				record["data"]["result"].ToJsonString());
		}
	
		[Fact]
		public void TheBossBattleHurtsThePlayerOnAWrongMonkeyAndIsWonByARightOne()
		{
			PlayerPropertiy.ChildId = "2001";
			LevelEarthSetting.FocusLevel = 1;
			Question("Q11")["qdsound"] = "";
			var main = QuizScenes.BossBattle();
			// Two frames let the scene start before the questions are handed in by hand.
			Player.RunFrames(2);
			// G3 has no question loader of its own: the questions as the server hands them out
			var form = new System.Collections.Specialized.NameValueCollection { ["gameid"] = "XQG20001", ["cid"] = "2001" };
			// The same collection serves as form and query, so the handler finds gameid and cid in
			// either one.
			var reply = Server.Handle(new GameServer.Request { Server = "main", Path = "ajax/MobileQuizData", Form = form, Query = form });
			var data = LitJson.JsonMapper.ToObject(System.Text.Encoding.UTF8.GetString(reply.Body));
			(G3_MainGame.sid, G3_MainGame.alldata) = ((int)data["sid"], data);
			main.Startasset();

			Assert.True(Open(main.Qcon.questip, main.Mask, "打魔王"), Player.Screen());
			var boards = main.Gmcon.Select(g => g.GetComponent<G3_ansboard>()).Where(b => b.gameObject.activeSelf).ToArray();
			Assert.Equal(new[] { "香蕉", "石头", "鞋子" }, boards.Select(b => b.Anstext.text));
			Tap(boards.First(b => !b.rightorwrong).gameObject);
			Tap(boards.First(b => b.rightorwrong).gameObject);
			// After one wrong tap and one right tap the boss's blood is 0 and the player's is 500.
			Assert.True(Player.RunUntil(() => main.UIcon.bossblood == 0 && main.UIcon.playerblood == 500, 10), Player.Screen());

			Assert.True(RunUntilScene("Lobby"), Player.Screen());
			var record = Server.Data["quiz"]["records"][0];
			Assert.Equal("XQG20001", (string)record["gameid"]);
			// The wrong tap comes first, so the record holds answer serial 1 with correct 0.
			Assert.Contains(record["data"]["result"].AsArray(), r => r["ans_serials"].ToJsonString() == "[1]" && r["correct"].GetValue<int>() == 0);
		}
	}
}
