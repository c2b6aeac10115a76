/*
 * Builds each quiz game's scene in code. Each builder makes an inactive root and adds the game's
 * main, question, answer, sound and asset-bundle components. It wires their fields to named
 * children and only then activates the root, so Awake and Start see a complete tree. The nested
 * MonoBehaviours call a builder from their own Awake, so adding one to an object builds that game.
 * Shared helpers make the children, the touchable answer boards, the camera, the loading bar and
 * the feedback with its score board, and every builder returns the main game component.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Games.Tests
{
	// What the game scenes hold (they are not written): the objects and links each game's classes look up.
	public static class QuizScenes
	{
		/// <summary>
		/// Each wrapper builds its game as it wakes; BossBattle has no wrapper and is called
		/// directly.
		/// </summary>
		public class RescueScene : MonoBehaviour { void Awake() { Rescue(); } }
		public class FakeMonkeyScene : MonoBehaviour { void Awake() { FakeMonkey(); } }
		public class ValleyScene : MonoBehaviour { void Awake() { Valley(); } }
		public class ComboScene : MonoBehaviour { void Awake() { Combo(); } }
		public class WaterBallScene : MonoBehaviour { void Awake() { WaterBall(); } }

		/// <summary>
		/// The components in types are added when the object is created; the child is then parented
		/// under parent.
		/// </summary>
		static GameObject Child(GameObject parent, string name, params Type[] types)
		{
			var g = new GameObject(name, types);
			g.transform.parent = parent.transform;
			return g;
		}

		/// <summary>
		/// Makes n children named name0 to name(n-1), each with T followed by types, and returns
		/// their T components in order. For example, Many&lt;Renderer&gt;(root, "QuesPic", 4) gives
		/// QuesPic0 to QuesPic3.
		/// </summary>
		static T[] Many<T>(GameObject parent, string name, int n, params Type[] types) where T : Component =>
			Enumerable.Range(0, n).Select(i => Child(parent, name + i, types.Prepend(typeof(T)).ToArray()).GetComponent<T>()).ToArray();

		/// <summary>
		/// Clips that carry only a name, in the order passed, so index i of an AllClip array holds
		/// the i-th name.
		/// </summary>
		static AudioClip[] Clips(params string[] names) => names.Select(n => new AudioClip { name = n }).ToArray();

		// The games' camera: a world unit a pixel.
		static Transform MainCamera()
		{
			var camera = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.GetComponent<Camera>();
			// The orthographic size is half the screen height, so a 768-pixel-tall screen gives
			// 384 and the view spans 768 units. The int division drops the half pixel of an odd
			// height.
			camera.orthographicSize = Screen.height / 2;
			return camera.transform;
		}

		// An answer board that a touch's ray hits: tagged "ans", 100 by 100.
		static T Touchable<T>(T board) where T : Component
		{
			// The board must already have a BoxCollider, or GetComponent returns null and the size
			// assignment throws; every caller adds one.
			board.gameObject.tag = "ans";
			board.GetComponent<BoxCollider>().size = new Vector3(100, 100, 1);
			return board;
		}

		// The loading bar under its own panel, which it removes when the bear has run and it sent `function`.
		public static GameLoadbar Loadbar(GameObject sendTo, string function)
		{
			// The bar sits under its own new Loading root, not under the game root; sendobject and
			// functionname name the target and the message.
			var bar = Child(new GameObject("Loading"), "Loadbar").AddComponent<GameLoadbar>();
			bar.FirstTimeLabel = Child(bar.gameObject, "FirstTime", typeof(UILabel)).GetComponent<UILabel>();
			bar.sendobject = sendTo;
			bar.functionname = function;
			return bar;
		}

		public static GameFeedBack FeedBack(GameObject parent)
		{
			// Feedback uses two FeedBackAni animations, a word animation, seven named clips and
			// its own AudioSource. The score board is a separate root whose star's Shine starts at
			// zero scale.
			var feed = Child(parent, "FeedBack", typeof(GameFeedBack), typeof(AudioSource)).GetComponent<GameFeedBack>();
			feed.FeedBackAni = Many<Animation>(parent, "FeedBackAni", 2).Select(a => a.gameObject).ToArray();
			feed.FeedBackWord = Child(parent, "FeedBackWord", typeof(Animation));
			feed.Main_Camera = MainCamera();
			feed.AllSound = Clips("w1", "w2", "w3", "w4", "w5", "w6", "w7");
			feed.SoundSource = feed.GetComponent<AudioSource>();
			var board = new GameObject("ScoreBoard").AddComponent<ScoreBoardSet>();
			board.starori = Child(board.gameObject, "Star", typeof(ScoreBoardStar));
			board.starori.GetComponent<ScoreBoardStar>().Star = Child(board.starori, "Shine");
			board.starori.GetComponent<ScoreBoardStar>().Star.transform.localScale = Vector3.zero;
			return feed;
		}

		// Game_Rescue (G4): Tarzan climbs to the rock of the answer and punches it.
		public static G4_MainGame Rescue()
		{
			// The answer, question and sound controls are kept in locals so they can be linked to
			// the main game and to each other.
			var root = new GameObject("G4");
			root.SetActive(false);
			var main = root.AddComponent<G4_MainGame>();
			root.AddComponent<QuizSendData>();
			var assets = root.AddComponent<G4_loadassetbundle>();
			var ans = root.AddComponent<G4_anscontrol>();
			var ques = root.AddComponent<G4_quescontrol>();
			var sound = root.AddComponent<G4_soundcontrol>();
			root.AddComponent<G4_getques>();
			root.AddComponent<G4_Btncontrol>().soundcon = sound;
			main.Mask = Child(root, "Mask");
			main.Taizan = Child(root, "Taizan");
			main.TaizanAniOB = Child(main.Taizan, "TaizanAni", typeof(MovieClipBehaviour));
			main.RockBombAni = Child(root, "RockBomb", typeof(MovieClipBehaviour));
			main.BombAni = Child(root, "Bomb", typeof(MovieClipBehaviour));
			main.MonkeyAni = Child(root, "Monkey", typeof(MovieClipBehaviour));
			main.Mountain_1 = Child(root, "Mountain_1");
			main.Mountain_2 = Child(root, "Mountain_2");
			main.ansboard_move = Child(root, "AnsboardMove");
			main.Anscon = ans;
			main.Qcon = ques;
			main.Assetcn = assets;
			main.Soundcon = sound;
			main.FeedBackControl = FeedBack(root);
			// One bar serves both the main game and the asset loader; it sends Startgame to the
			// root, which holds G4_MainGame.
			main.loadingbar = assets.loadbar = Loadbar(root, "Startgame");
			ans.Assetresource = ques.Assetresource = assets;
			ans.Rockall = Many<Transform>(main.ansboard_move, "Rock", 9);
			// Lays the nine rocks on a 3 by 3 grid: columns at x -300, 0 and 300, rows at y -300,
			// -100 and 100. For example, i = 4 gives (0, -100).
			for (int i = 0; i < 9; i++) ans.Rockall[i].position = new Vector3(-300 + 300 * (i % 3), -300 + 200 * (i / 3), 0);
			// Nine touchable answer boards, each with a picture renderer and a text label.
			ans.allans = Many<G4_ansboard>(root, "Ans", 9, typeof(BoxCollider)).Select(Touchable).Select(b =>
			{
				b.pic = Child(b.gameObject, "Pic", typeof(Renderer)).GetComponent<Renderer>();
				b.picall = b.pic.gameObject;
				b.Anstext = Child(b.gameObject, "Text", typeof(UILabel)).GetComponent<UILabel>();
				return b.gameObject;
			}).ToArray();
			ques.Soundcon = sound;
			ques.quesren = Many<Renderer>(root, "QuesPic", 4);
			ques.quespic = ques.quesren.Select(r => r.transform).ToArray();
			ques.questip = Child(root, "QuesTip", typeof(UILabel)).GetComponent<UILabel>();
			ques.questxt = Child(root, "QuesText", typeof(UILabel)).GetComponent<UILabel>();
			ques.quesbar = Child(root, "QuesBar");
			ques.voiceblock = Child(root, "VoiceBlock");
			// The order of the tuple maps Source0 to Source4 onto Tarzan, UI, music, question and
			// question tip.
			var sources = Many<AudioSource>(root, "Source", 5);
			(sound.TAsoundsource, sound.UIsoundsource, sound.musicsource, sound.quessource, sound.questipsource) = (sources[0], sources[1], sources[2], sources[3], sources[4]);
			sound.AllClip = Clips("Stone_motion_Broken", "SFX_Combo", "Bomb_motion_Bomb", "Tarzan_motion_Fall", "BGM_Winner", "SFX_Qin");
			root.SetActive(true);
			return main;
		}
	
		static T Part<T>(GameObject parent, string name) where T : Component => Child(parent, name, typeof(T)).GetComponent<T>();

		static G1_ansboard Board(G1_ansboard b)
		{
			b.pic = Part<Renderer>(b.gameObject, "Pic");
			b.picall = b.pic.gameObject;
			b.Anstext = Part<UILabel>(b.gameObject, "Text");
			return b;
		}

		// Game_FakeMonkey (G1): five monkeys hold the answers; a weapon drives the fake one off, leaving a light ball.
		public static G1_MainGame FakeMonkey()
		{
			var root = new GameObject("G1");
			root.SetActive(false);
			var main = root.AddComponent<G1_MainGame>();
			root.AddComponent<QuizSendData>();
			root.AddComponent<G1_getques>();
			var assets = main.Assetcn = root.AddComponent<G1_loadassetbundle>();
			var ques = main.Qcon = root.AddComponent<G1_quescontrol>();
			var sound = main.Soundcon = root.AddComponent<G1_soundcontrol>();
			root.AddComponent<G1_Btncontrol>().soundcon = sound;
			main.Mask = Child(root, "Mask");
			// Five touchable monkeys with a picture and a label each, placed below at x -400,
			// -200, 0, 200 and 400.
			main.Monkeys = Many<G1_ansboard>(root, "Monkey", 5, typeof(BoxCollider)).Select(Touchable).Select(Board).ToArray();
			for (int i = 0; i < 5; i++) main.Monkeys[i].transform.position = new Vector3(-400 + 200 * i, 0, 0);
			main.BMcon = Part<G1_Bmani>(root, "BM");
			var light = main.Lightcon = Part<G1_lightball>(root, "Light");
			// Three light balls, then three paths of two points each.
			light.lightballs = Many<Transform>(light.gameObject, "Ball", 3).Select(t => t.gameObject).ToArray();
			(light.path1, light.path2, light.path3) = (Many<Transform>(root, "PathA", 2), Many<Transform>(root, "PathB", 2), Many<Transform>(root, "PathC", 2));
			main.Countcon = Part<G1_CountDownAni>(root, "CountDown");
			main.Bancon = Part<G1_Banani>(root, "Banana");
			var weapon = main.Weaponcon = Part<G1_weaponcontrol>(root, "Weapon");
			weapon.weapon = Many<Transform>(weapon.gameObject, "Weapon", 4).Select(t => t.gameObject).ToArray();
			weapon.circle = Child(weapon.gameObject, "Circle").transform;
			main.FeedBackControl = FeedBack(root);
			assets.loadbar = Loadbar(root, "Startgame");
			ques.Assetresource = assets;
			ques.Soundcon = sound;
			ques.quesren = Many<Renderer>(root, "QuesPic", 4);
			ques.quespic = ques.quesren.Select(r => r.transform).ToArray();
			ques.questip = Part<UILabel>(root, "QuesTip");
			ques.questxt = Part<UILabel>(root, "QuesText");
			ques.voiceblock = Child(root, "VoiceBlock");
			// Source0 to Source5 map in order onto UI, Tarzan, monkey, music, question and
			// question tip.
			var sources = Many<AudioSource>(root, "Source", 6);
			(sound.UIsoundsource, sound.TAsoundsource, sound.Monsoundsource, sound.musicsource, sound.quessource, sound.questipsource) = (sources[0], sources[1], sources[2], sources[3], sources[4], sources[5]);
			sound.SBcon = Part<G1_Soundboardani>(root, "SoundBoard");
			sound.AllClip = Clips("BGM_Winner", "Monkey_laugh");
			sound.btnred = Child(root, "soundred");
			sound.btnyellow = Child(root, "soundyellow");
			root.SetActive(true);
			return main;
		}
	
		// Game_Valley (G2): Tarzan swings from rope to rope over a valley, grabbing the right answer boards.
		public static G2_MainGame Valley()
		{
			var root = new GameObject("G2");
			root.SetActive(false);
			var main = root.AddComponent<G2_MainGame>();
			root.AddComponent<QuizSendData>();
			root.AddComponent<G2_getques>();
			var assets = main.Assetcn = root.AddComponent<G2_loadassetbundle>();
			var ans = main.Anscon = root.AddComponent<G2_anscontrol>();
			var ques = main.Qcon = root.AddComponent<G2_quescontrol>();
			var sound = main.Soundcon = root.AddComponent<G2_soundcontrol>();
			root.AddComponent<G2_Btncontrol>().soundcon = sound;
			main.Mask = Child(root, "Mask");
			main.Taizan = Child(root, "Taizan");
			main.Clearcon = Part<G2_clearstageani>(root, "ClearStage");
			main.Wincon = Part<G2_winani>(root, "Win");
			// The feedback is built under the root but is not stored on the main game here.
			FeedBack(root);
			assets.loadbar = Loadbar(root, "Startgame");
			ans.Assetresource = ques.Assetresource = assets;
			// Five touchable answer boards for the valley, each with a picture and a label.
			ans.allans = Many<G2_ansboard>(root, "Ans", 5, typeof(BoxCollider)).Select(Touchable).Select(b =>
			{
				b.pic = Part<Renderer>(b.gameObject, "Pic");
				b.picall = b.pic.gameObject;
				b.Anstext = Part<UILabel>(b.gameObject, "Text");
				return b.gameObject;
			}).ToArray();
			ans.wrongpic = Child(root, "Wrong");
			ans.startrope = Child(root, "StartRope");
			ans.endrope = Child(root, "EndRope");
			ques.Soundcon = sound;
			ques.quesren = Many<Renderer>(root, "QuesPic", 4);
			ques.quespic = ques.quesren.Select(r => r.transform).ToArray();
			ques.questip = Part<UILabel>(root, "QuesTip");
			ques.questxt = Part<UILabel>(root, "QuesText");
			ques.quesbar = Child(root, "QuesBar");
			ques.voiceblock = Child(root, "VoiceBlock");
			// Seven sources, assigned over two tuples: Source0 to Source3 to Tarzan, UI, monster
			// and plain sound, and Source4 to Source6 to music, question and question tip.
			var sources = Many<AudioSource>(root, "Source", 7);
			(sound.TAsoundsource, sound.UIsoundsource, sound.Monsoundsource, sound.soundsource) = (sources[0], sources[1], sources[2], sources[3]);
			(sound.musicsource, sound.quessource, sound.questipsource) = (sources[4], sources[5], sources[6]);
			sound.SBcon = Part<G2_Soundboardani>(root, "SoundBoard");
			sound.AllClip = Clips("SFX_Click", "SFX_Qin", "SFX_Combo", "SFX_Wrong", "BGM_Winner");
			sound.btnred = Child(root, "soundred");
			sound.btnyellow = Child(root, "soundyellow");
			root.SetActive(true);
			return main;
		}
	
		// Game_Combo (G5): answer boards pop up on a grid; Tarzan's and the bombs' animations come from bundles.
		public static G5_MainGame Combo()
		{
			var root = new GameObject("G5");
			root.SetActive(false);
			var main = root.AddComponent<G5_MainGame>();
			root.AddComponent<QuizSendData>();
			root.AddComponent<G5_getques>();
			var assets = main.Assetcn = root.AddComponent<G5_loadassetbundle>();
			var ans = main.Anscon = root.AddComponent<G5_anscontrol>();
			root.AddComponent<G5_Btncontrol>();
			// Combo builds no feedback, so the camera is made here.
			MainCamera();
			main.Mask = Child(root, "Mask");
			main.Wincon = Part<G5_TAwin>(root, "Win");
			ans.Assetresource = assets;
			ans.allans = Many<G5_ansboard>(root, "Ans", 5, typeof(BoxCollider)).Select(Touchable).Select(b =>
			{
				b.pic = Part<Renderer>(b.gameObject, "Pic");
				b.picall = b.pic.gameObject;
				b.Label = Part<UILabel>(b.gameObject, "Text");
				return b.gameObject;
			}).ToArray();
			// Five bomb animations, each given the asset loader; only their GameObjects are
			// stored.
			ans.Bomb = Many<G5_Bombani>(root, "Bomb", 5).Select(b => { b.G5_bundle = assets; return b.gameObject; }).ToArray();
			var ta = main.TAcon = Part<G5_TAani>(root, "Taizan");
			ta.G5_bundle = assets;
			// The sound control hangs off Tarzan's animation, and its music source is a separate
			// child.
			ta.Soundcon = Part<G5_soundcontrol>(root, "Sound");
			ta.Soundcon.musicsource = Part<AudioSource>(root, "Music");
			main.loadingbar = assets.loadbar = Loadbar(root, "Startgame");
			root.SetActive(true);
			return main;
		}
	
		// Game_WaterBall (G6): monsters hold up the answers; Tarzan's and the monsters' animations come from bundles.
		public static G6_MainGame WaterBall()
		{
			var root = new GameObject("G6");
			root.SetActive(false);
			var main = root.AddComponent<G6_MainGame>();
			root.AddComponent<QuizSendData>();
			root.AddComponent<G6_getques>();
			var assets = main.Assetcn = root.AddComponent<G6_loadassetbundle>();
			var ans = main.Anscon = root.AddComponent<G6_anscontrol>();
			var ques = main.Qcon = root.AddComponent<G6_quescontrol>();
			var sound = root.AddComponent<G6_soundcontrol>();
			root.AddComponent<G6_Btncontrol>().soundcon = sound;
			// WaterBall builds no feedback either, so it makes its own camera.
			MainCamera();
			main.Mask = Child(root, "Mask");
			main.Nextcon = Part<G6_NextStageAni>(root, "NextStage");
			main.Wincon = Part<G6_TAwin>(root, "Win");
			ans.Assetresource = ques.Assetresource = assets;
			ans.allans = Many<G6_ansboard>(root, "Ans", 5, typeof(BoxCollider)).Select(Touchable).Select(b =>
			{
				b.pic = Part<Renderer>(b.gameObject, "Pic");
				b.picall = b.pic.gameObject;
				b.Label = Part<UILabel>(b.gameObject, "Text");
				b.MonsterAni = Part<G6_MonsterAni>(b.gameObject, "Monster");
				b.MonsterAni.G6_bundle = assets;
				return b.gameObject;
			}).ToArray();
			// Monster animations are taken from each board, so index i matches allans[i].
			ans.MonAniCon = ans.allans.Select(a => a.GetComponent<G6_ansboard>().MonsterAni).ToArray();
			main.TAcon = Part<G6_TaAni>(root, "Taizan");
			main.TAcon.G6_bundle = assets;
			// As in Rescue, one bar serves both the main game and the asset loader, and it sends
			// Startgame to the root.
			main.loadingbar = assets.loadbar = Loadbar(root, "Startgame");
			ques.Soundcon = sound;
			ques.quesren = Many<Renderer>(root, "QuesPic", 4);
			ques.quespic = ques.quesren.Select(r => r.transform).ToArray();
			ques.questip = Part<UILabel>(root, "QuesTip");
			ques.questxt = Part<UILabel>(root, "QuesText");
			ques.quesbar = Child(root, "QuesBar");
			ques.voiceblock = Child(root, "VoiceBlock");
			var sources = Many<AudioSource>(root, "Source", 7);
			(sound.TAsoundsource, sound.UIsoundsource, sound.Monsoundsource, sound.soundsource) = (sources[0], sources[1], sources[2], sources[3]);
			(sound.musicsource, sound.quessource, sound.questipsource) = (sources[4], sources[5], sources[6]);
			sound.SBcon = Part<G6_Soundboardani>(root, "SoundBoard");
			sound.AllClip = Clips("SFX_Qin");
			sound.btnred = Child(root, "soundred");
			sound.btnyellow = Child(root, "soundyellow");
			root.SetActive(true);
			return main;
		}
	
		// G3's boss battle: monkeys holding the answers jump about; a right one throws a rock at the boss.
		public static G3_MainGame BossBattle()
		{
			var root = new GameObject("G3");
			root.SetActive(false);
			var main = root.AddComponent<G3_MainGame>();
			root.AddComponent<QuizSendData>();
			var assets = main.Assetcn = root.AddComponent<G3_loadassetbundle>();
			var ans = main.Anscon = root.AddComponent<G3_anscontrol>();
			var ques = main.Qcon = root.AddComponent<G3_quescontrol>();
			var sound = main.Soundcon = root.AddComponent<G3_soundcontrol>();
			root.AddComponent<G3_Btncontrol>().soundcon = sound;
			main.Mask = Child(root, "Mask");
			main.boss = Child(root, "Boss");
			main.minusblood = Child(root, "MinusBlood");
			main.Bosscon = Part<G3_bossani>(main.boss, "BossAni");
			main.Atkcon = Part<G3_attackani>(root, "Attack");
			main.TAcon = Part<G3_Taiani>(root, "Taizan");
			var ui = main.UIcon = Part<G3_UIcon>(root, "UI");
			(ui.bossbloodtxt, ui.playerbloodtxt) = (Part<TextMesh>(root, "BossBlood"), Part<TextMesh>(root, "PlayerBlood"));
			(ui.bosspic, ui.playerpic) = (Part<exSprite>(root, "BossBar"), Part<exSprite>(root, "PlayerBar"));
			(ui.leftone, ui.rightone) = (Child(root, "Left").transform, Child(root, "Right").transform);
			// The boss starts with 100 blood.
			ui.bossblood = 100;
			main.FeedBackControl = FeedBack(root);
			assets.loadbar = Loadbar(root, "Startgame");
			ans.Assetresource = ques.Assetresource = assets;
			ans.wrongpic = Child(root, "Wrong");
			// Five boards that also jump; below, each board learns its index through monkeyi.
			var boards = Many<G3_ansboard>(root, "Ans", 5, typeof(BoxCollider), typeof(G3_monjump));
			for (int i = 0; i < 5; i++)
			{
				var b = Touchable(boards[i]);
				b.GetComponent<G3_monjump>().monkeyi = i;
				b.pic = Part<Renderer>(b.gameObject, "Pic");
				b.picall = b.pic.gameObject;
				b.Anstext = Part<UILabel>(b.gameObject, "Text");
				b.wrongpic = Child(b.gameObject, "Wrong");
				b.thismon = Part<G3_monkeyani>(b.gameObject, "Monkey");
			}
			// The three fields get the same array of board objects, in board order.
			main.Gmcon = ans.allans = ans.allanspri = boards.Select(b => b.gameObject).ToArray();
			main.Manicon = boards.Select(b => b.thismon).ToArray();
			ques.Soundcon = sound;
			ques.quesren = Many<Renderer>(root, "QuesPic", 4);
			ques.quespic = ques.quesren.Select(r => r.transform).ToArray();
			ques.questip = Part<UILabel>(root, "QuesTip");
			ques.questxt = Part<UILabel>(root, "QuesText");
			ques.quesbar = Child(root, "QuesBar");
			ques.voiceblock = Child(root, "VoiceBlock");
			var sources = Many<AudioSource>(root, "Source", 5);
			(sound.UIsoundsource, sound.BOsoundsource, sound.musicsource, sound.quessource, sound.questipsource) = (sources[0], sources[1], sources[2], sources[3], sources[4]);
			// One monkey source per board, apart from the five shared sources.
			sound.Monsoundsource = Many<AudioSource>(root, "MonkeySource", 5);
			sound.SBcon = Part<G3_Soundboardani>(root, "SoundBoard");
			sound.AllClip = Clips("SFX_Wrong", "BGM_Winner", "Boss_motion_Hit");
			sound.btnred = Child(root, "soundred");
			sound.btnyellow = Child(root, "soundyellow");
			root.SetActive(true);
			return main;
		}
	}
}
