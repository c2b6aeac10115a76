/*
 * Covers LevelEarth outside the selector forms. The game status machine reaches whichever root
 * canvases exist when a status is entered. Under PlayLearn "2" the Lobby teleport lands in
 * LevelEarth and loads the child's progress behind a loading overlay. The lobby menu moves to the
 * map or to the songs. PlayerProgress and PlayerProgressDifferent report old, current and changed
 * progress. Missions are seen per child. Stars fly to their anchor, and the layout editor imports
 * a level and exports its buildings to a CSV.
 */
using System.IO;
using System.Linq;
using CasualLib;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests
{
	public class LevelEarthTests : LevelEarthGame
	{
		/// <summary>
		/// Counts the calls that reach AfterTeleport on the teleport overlay object. The count is
		/// static, so each test that reads it first sets it to zero.
		/// </summary>
		public class TeleportReceiver : MonoBehaviour
		{
			public static int Received;
			void AfterTeleport() { Received++; }
		}

		[Fact]
		public void StatusesReachEveryRootCanvasAndBackResumesAfterASceneLoad()
		{
			var form = Add(Add(null, "Canvas", typeof(UIRootCanvas)), "LobbyForm", typeof(LobbyForm)).GetComponent<CanvasGroup>();
			GameStatusMachine.Change<LobbyStatus>();
			// BuyStatus hides the lobby form it found in this scene.
			GameStatusMachine.Change<BuyStatus>();
			Assert.Equal(0, form.alpha);

			Player.LoadScene("Other");
			// The form of the newly loaded scene starts hidden, and Back must show it, so statuses
			// find the root canvases present at the time of the change.
			form = Add(Add(null, "Canvas", typeof(UIRootCanvas)), "LobbyForm", typeof(LobbyForm)).GetComponent<CanvasGroup>();
			form.alpha = 0;
			GameStatusMachine.Back();

			Assert.True(Is<LobbyStatus>());
			Assert.Equal(1, form.alpha);
		}

		[Fact]
		public void UnderPlayAndLearn2TheLobbyIsLevelEarthWhereTheChildsProgressLoadsBehindTheOverlay()
		{
			PlayLearn2();
			TeleportReceiver.Received = 0;
			PlayerPrefs.SetString("cid", "2001");
			Teleportation.Goto("Lobby");
			// The loading overlay is fully shown at once and drops to 0 only after the child's
			// progress has loaded in LevelEarth.
			Assert.Equal(1f, Object.FindObjectOfType<UIWwwLoading>().GetComponent<UIPanel>().alpha);
			Assert.True(RunUntilScene("LevelEarth"));
			var overlay = Add(null, "UITeleportation", typeof(UITeleportation), typeof(TeleportReceiver));
			Until<LobbyStatus>();

			Assert.Equal(2, PlayerProgress.Level());
			Assert.Equal(0f, Object.FindObjectOfType<UIWwwLoading>().GetComponent<UIPanel>().alpha);
			Assert.NotNull(Object.FindObjectOfType<AntiAddict>());
			Assert.Equal(1, TeleportReceiver.Received);
			// The teleport overlay has been destroyed after one AfterTeleport call; the == null
			// test relies on the engine's check for destroyed objects.
			Assert.True(overlay == null);
		}

		[Fact]
		public void LevelEarthLoadsTheChildsProgressIntoTheLobbyMenu()
		{
			EnterLobby("2001");
			Assert.Equal("等级 2", lobby.GetComponentInChildren<Text>().text);
			Assert.Equal(1, lobby.GetComponent<CanvasGroup>().alpha);

			// Play-and-learn focuses the map on the child's level 2, enters LevelSelectorStatus
			// and hides the lobby form.
			lobby.GetComponent<LobbyForm>().OnPlayAndLearnButtonClick();
			Assert.Equal(2, LevelEarthSetting.FocusLevel);
			Assert.True(Is<LevelSelectorStatus>());
			Assert.Equal(0, lobby.GetComponent<CanvasGroup>().alpha);

			lobby.GetComponent<LobbyForm>().OnSongsButtonClick();
			Assert.True(RunUntilScene("Lobby"));
			// The songs button loads the Lobby scene and leaves song as the focus media button.
			Assert.Equal(EItemType.song, LevelEarthSetting.FocusMediaButton);
		}

		[Fact]
		public void ProgressKeepsTheChildsLastStateAsOldAndTellsWhatChanged()
		{
			EnterLobby("2001");
			var level2 = Server.Data["levelEarth"]["progress"]["2001"]["Levels"][1];
			level2["Progress"] = 0.75;
			level2["Categories"].AsArray().Add("C202");
			level2["Knowledges"][0]["value"] = 0.8;
			level2["Knowledges"][0]["status"] = "correcting";
			level2["Knowledges"][0]["tag"] = "Pass";
			ReloadProgress();

			// The earlier state is kept as old (0.5), the reloaded one as current (0.75), and only
			// C201K1, whose value and status changed, counts as changed.
			Assert.Equal(0.5f, PlayerProgress.OldLevelProgress(2));
			Assert.Equal(0.75f, PlayerProgress.LevelProgress(2));
			Assert.Equal(new[] { "C202" }, PlayerProgressDifferent.UnlockKnowledgeCategory(2));
			Assert.Equal(new[] { "认识6到10" }, PlayerProgressDifferent.CompletedKnowledges());
			Assert.True(PlayerProgressDifferent.IsKnowledgeProgressChange("C201K1"));
			Assert.False(PlayerProgressDifferent.IsKnowledgeProgressChange("C201K2"));
			Assert.True(PlayerProgress.IsNeedPlayStampSound(2));
			Assert.False(PlayerProgressDifferent.IsSeenLevelProgress(2));
			Assert.True(PlayerProgressDifferent.IsSeenLevelProgress(1));
			// Clearing the unlocked categories and the completed knowledges empties what the map
			// would still show.
			PlayerProgressDifferent.ClearUnlockKnowledgeCategory(2);
			PlayerProgressDifferent.ClearCompletedKnowledges();
			Assert.False(PlayerProgressDifferent.IsHasUnlockKnowledgeCategory(2));
			Assert.False(PlayerProgressDifferent.IsNeedShowCompletedKnowledge());

			PlayerPrefs.SetString("cid", "2002");
			ReloadProgress();
			// Switching to child 2002 and reloading reports no difference, since old progress
			// equals current progress.
			Assert.Equal(PlayerProgress.LevelProgress(1), PlayerProgress.OldLevelProgress(1));
			Assert.False(PlayerProgressDifferent.IsKnowledgeProgressChange("C101K1"));
			Assert.True(PlayerProgress.IsLevelLock(2));
			Assert.True(PlayerProgress.IsKnowledgeCategoryLock(1, "C102"));
		}

		[Fact]
		public void AMissionSeenByOneChildIsStillNewForAnother()
		{
			PlayerPrefs.SetString("cid", "2001");
			// Progress is set straight from JSON, with the child at level 5 and no levels.
			PlayerProgress.SetKnowledge("{\"valid\":true,\"data\":{\"Level\":5,\"Games\":[],\"Levels\":[]}}");
			Assert.False(LevelEarthMission.IsSeen(5));
			LevelEarthMission.SetSeen(5);
			// After SetSeen(5), child 2001 reads levels 4 and 6 as seen too, while child 2002
			// still reads 5 as new.
			Assert.True(LevelEarthMission.IsSeen(4));

			PlayerPrefs.SetString("cid", "2002");
			Assert.False(LevelEarthMission.IsSeen(5));
			PlayerPrefs.SetString("cid", "2001");
			Assert.True(LevelEarthMission.IsSeen(6));
		}

		[Fact]
		public void StarsFlyToTheAnchorAndTheEffectEndsWhenAllLand()
		{
			Add(null, "Anchor", typeof(AnimationStarAnchor)).transform.localPosition = new Vector3(500, 300, 0);
			var star = ((GameObject)Object.Instantiate(Resources.Load("AddStarAni"))).GetComponent<AnimationStar>();
			bool finished = false;
			star.OnFinish += () => finished = true;
			// Thirty-six stars are asked for, and after ten frames the effect holds 14 children.
			star.AddStarAni(36, true);
			Player.RunFrames(10);
			Assert.Equal(14, star.transform.childCount);

			Assert.True(Player.RunUntil(() => finished, 5));
			// Once OnFinish has been raised, the effect's object is destroyed; with zero stars it
			// destroys itself as well.
			Assert.True(star == null);

			var none = ((GameObject)Object.Instantiate(Resources.Load("AddStarAni"))).GetComponent<AnimationStar>();
			none.AddStarAni(0, true);
			Assert.True(Player.RunUntil(() => none == null, 5));
		}

		[Fact]
		public void TheLayoutEditorRebuildsALevelAndWritesItsBuildingsBack()
		{
			// The export writes under DataPath/Resources, so that folder must exist first.
			Player.DataPath = Path.Combine(Application.persistentDataPath, "Assets");
			Directory.CreateDirectory(Path.Combine(Player.DataPath, "Resources"));
			var importer = Add(null, "Importer", typeof(LevelEarthImporter), typeof(LevelEarthExporter));
			Add(importer, "Old1"); Add(importer, "Old2"); Add(importer, "Old3");
			importer.GetComponent<LevelEarthImporter>().Level = 1;
			importer.GetComponent<LevelEarthImporter>().Progress = 1;
			// Setting Level and Progress rebuilds the importer's content with the three level-1
			// buildings, removing the three old children and leaving a single child.
			Assert.True(Player.RunUntil(() => importer.GetComponentsInChildren<LevelEarthBuilding>().Length == 3, 5));
			Assert.Single(importer.transform.Cast<Transform>());

			importer.GetComponentsInChildren<LevelEarthBuilding>().First(b => b.Id == "Cactus").Setup.Angle = -10;
			importer.GetComponent<LevelEarthExporter>().Export();

			var lines = File.ReadAllLines(Path.Combine(Player.DataPath, "Resources", "LevelEarthBuildingTable.csv"));
			Assert.Equal("Level,Id,BuildingId,Angle,Height,Begin,End,Rotate,Scale,Layer,Action,Color", lines[0]);
			// The cactus row carries the changed angle -10, and the file holds 28 lines counting
			// the header.
			Assert.Contains("1,1-2,Cactus,-10,1254,0,1.1,0,1,Surface,Move,FFFFFF", lines);
			Assert.Equal(28, lines.Length);
		}
	}
}
