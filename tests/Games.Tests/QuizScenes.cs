using System;
using System.Linq;
using UnityEngine;

namespace Games.Tests
{
	// What the game scenes hold (they are not written): the objects and links each game's classes look up.
	public static class QuizScenes
	{
		public class RescueScene : MonoBehaviour { void Awake() { Rescue(); } }

		static GameObject Child(GameObject parent, string name, params Type[] types)
		{
			var g = new GameObject(name, types);
			g.transform.parent = parent.transform;
			return g;
		}

		static T[] Many<T>(GameObject parent, string name, int n, params Type[] types) where T : Component =>
			Enumerable.Range(0, n).Select(i => Child(parent, name + i, types.Prepend(typeof(T)).ToArray()).GetComponent<T>()).ToArray();

		static AudioClip[] Clips(params string[] names) => names.Select(n => new AudioClip { name = n }).ToArray();

		// The loading bar under its own panel, which it removes when the bear has run and it sent `function`.
		public static GameLoadbar Loadbar(GameObject sendTo, string function)
		{
			var bar = Child(new GameObject("Loading"), "Loadbar").AddComponent<GameLoadbar>();
			bar.FirstTimeLabel = Child(bar.gameObject, "FirstTime", typeof(UILabel)).GetComponent<UILabel>();
			bar.sendobject = sendTo;
			bar.functionname = function;
			return bar;
		}

		public static GameFeedBack FeedBack(GameObject parent)
		{
			var camera = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
			var feed = Child(parent, "FeedBack", typeof(GameFeedBack), typeof(AudioSource)).GetComponent<GameFeedBack>();
			feed.FeedBackAni = Many<Animation>(parent, "FeedBackAni", 2).Select(a => a.gameObject).ToArray();
			feed.FeedBackWord = Child(parent, "FeedBackWord", typeof(Animation));
			feed.Main_Camera = camera.transform;
			feed.AllSound = Clips("w1", "w2", "w3", "w4", "w5", "w6", "w7");
			feed.SoundSource = feed.GetComponent<AudioSource>();
			var board = new GameObject("ScoreBoard").AddComponent<ScoreBoardSet>();
			board.starori = Child(board.gameObject, "Star", typeof(ScoreBoardStar));
			board.starori.GetComponent<ScoreBoardStar>().Star = Child(board.starori, "Shine");
			return feed;
		}

		// Game_Rescue (G4): Tarzan climbs to the rock of the answer and punches it.
		public static G4_MainGame Rescue()
		{
			var root = new GameObject("G4");
			root.SetActive(false);
			var main = root.AddComponent<G4_MainGame>();
			root.AddComponent<QuizSendData>();
			var assets = root.AddComponent<G4_loadassetbundle>();
			var ans = root.AddComponent<G4_anscontrol>();
			var ques = root.AddComponent<G4_quescontrol>();
			var sound = root.AddComponent<G4_soundcontrol>();
			root.AddComponent<G4_getques>();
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
			main.loadingbar = assets.loadbar = Loadbar(root, "Startgame");
			ans.Assetresource = ques.Assetresource = assets;
			ans.Rockall = Many<Transform>(main.ansboard_move, "Rock", 9);
			ans.allans = Many<G4_ansboard>(root, "Ans", 9, typeof(BoxCollider)).Select(b =>
			{
				b.pic = Child(b.gameObject, "Pic", typeof(MeshRenderer)).GetComponent<Renderer>();
				b.picall = b.pic.gameObject;
				b.Anstext = Child(b.gameObject, "Text", typeof(UILabel)).GetComponent<UILabel>();
				return b.gameObject;
			}).ToArray();
			ques.Soundcon = sound;
			ques.quesren = Many<MeshRenderer>(root, "QuesPic", 4);
			ques.quespic = ques.quesren.Select(r => r.transform).ToArray();
			ques.questip = Child(root, "QuesTip", typeof(UILabel)).GetComponent<UILabel>();
			ques.questxt = Child(root, "QuesText", typeof(UILabel)).GetComponent<UILabel>();
			ques.quesbar = Child(root, "QuesBar");
			ques.voiceblock = Child(root, "VoiceBlock");
			var sources = Many<AudioSource>(root, "Source", 5);
			(sound.TAsoundsource, sound.UIsoundsource, sound.musicsource, sound.quessource, sound.questipsource) = (sources[0], sources[1], sources[2], sources[3], sources[4]);
			sound.AllClip = Clips("Stone_motion_Broken", "SFX_Combo", "Bomb_motion_Bomb", "Tarzan_motion_Fall", "BGM_Winner", "SFX_Qin");
			root.SetActive(true);
			return main;
		}
	}
}
