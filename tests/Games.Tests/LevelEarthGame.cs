using System;
using System.Linq;
using System.Reflection;
using CasualLib;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests
{
	// The LevelEarth scene as the scene file would hold it, built in code once the scene has loaded.
	public class LevelEarthGame : Game, IDisposable
	{
		static readonly FieldInfo playLearn = typeof(UIPlayLearnVersion).GetField("_version", BindingFlags.NonPublic | BindingFlags.Static);
		protected GameObject root, lobby, selector, earth, observer, childInfo;

		// The build of the LevelEarth map (Config.ini's UI/PlayLearn "2"), until the test ends.
		protected static void PlayLearn2() => playLearn.SetValue(null, "2");

		public new void Dispose()
		{
			playLearn.SetValue(null, null);
			base.Dispose();
		}

		protected static GameObject Add(GameObject parent, string name, params Type[] types)
		{
			var go = new GameObject(name, types);
			if (parent != null) go.transform.SetParent(parent.transform, false);
			return go;
		}

		protected static void SetField(object target, string field, object value) =>
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);

		// The inside templates, the child's info with the star anchor and, under the root canvas, the lobby form,
		// the back button and both selector forms on one object over the earth.
		protected void BuildScene()
		{
			var templates = Add(null, "SceneResource", typeof(SceneResource));
			foreach (LevelEarthCategory category in Enum.GetValues(typeof(LevelEarthCategory)))
			{
				var inside = Add(templates, category + "Inside", typeof(RectTransform), typeof(LevelEarthInside));
				SetField(inside.GetComponent<LevelEarthInside>(), "category", category);
				inside.GetComponent<ScrollRect>().content = (RectTransform)Add(inside, "Content", typeof(RectTransform)).transform;
				Add(inside, "Scrollbar", typeof(Scrollbar));
			}
			root = Add(null, "Canvas", typeof(UIRootCanvas));
			childInfo = Add(root, "ChildInfoForm", typeof(ChildInfoForm));
			Add(childInfo, "StarAnchor", typeof(AnimationStarAnchor));
			lobby = Add(root, "LobbyForm", typeof(LobbyForm));
			Add(lobby, "ChildLevel", typeof(Text), typeof(ChildLevel));
			Add(root, "BackButton", typeof(BackButton));
			selector = Add(root, "SelectorForm", typeof(LevelSelectorForm), typeof(KnowledgeSelectorForm));
			earth = Add(selector, "LevelEarth", typeof(LevelEarth), typeof(LevelEarthBuildingSkyProber));
			observer = Add(earth, "Observer", typeof(LevelSelectorLevelEarthObserver), typeof(KnowledgeSelectorLevelEarthObserver));
			Add(earth, "Background", typeof(Image), typeof(LevelSelectorBackground));
			Add(selector, "Effect", typeof(ParticleSystem), typeof(LevelEarthChangeEffect));
			Add(selector, "Loading", typeof(CanvasGroup), typeof(SelectorFormLoading));
		}

		// A child's LevelEarth scene at its lobby menu; seen marks the map's arrival boxes as shown already.
		protected void EnterLobby(string cid, bool seen = true)
		{
			PlayerPrefs.SetString("cid", cid);
			if (seen)
			{
				PlayerPrefs.SetString("LevelSelectorFormSeen_" + cid, "True");
				PlayerPrefs.SetString("LevelEarthMissionSeen_" + cid, "0,1,2");
				PlayerPrefs.SetInt("LevelEarthLevelUp_" + cid, 9);
				PlayerPrefs.SetString("KnowledgeSelectorFormSeen_" + cid, "True");
			}
			Player.LoadScene("LevelEarth");
			BuildScene();
			Until<LobbyStatus>();
		}

		// The map at a level, browsing until the given form status is entered.
		protected void EnterMap<T>(int level) where T : Behaviour
		{
			LevelEarthSetting.FocusLevel = level;
			GameStatusMachine.Change<LevelSelectorStatus>();
			Until<T>(selector);
		}

		// What the return from a quiz does: the child's progress loaded again.
		protected static void ReloadProgress()
		{
			bool done = false;
			var loader = WwwTextLoader.KnowledgeLoader();
			loader.OnLoadedFinish += r => { PlayerProgress.SetKnowledge(r); done = true; };
			loader.Ready();
			Assert.True(Player.RunUntil(() => done, 10));
		}

		// The text of the plain message box on the screen, which is then closed.
		protected static string CloseTextBox()
		{
			var label = Wait(() => UnityEngine.Object.FindObjectOfType<UIMessageBoxTextContent>()?.GetComponentInChildren<UILabel>());
			Player.Click(label.GetComponentInParent<UIMessageBox>().transform.Find("close").gameObject);
			return label.text;
		}

		// The first text shown in a box, once there.
		protected static string Said(Component box) =>
			Wait(() => box.GetComponentsInChildren<Text>().FirstOrDefault(t => !string.IsNullOrEmpty(t.text)))?.text;

		protected static void Click(Component c, string child = null) =>
			Player.Click(child == null ? c.gameObject : c.transform.Find(child).gameObject);

		protected KnowledgeButton Knowledge(string id) => observer.GetComponentsInChildren<KnowledgeButton>().First(b => b.Id == id);

		// The map's quizzes in the one game built here (Game_Rescue), asking the knowledges' questions.
		protected void RescueQuiz()
		{
			PlayLearn2();
			Server.Data["levelEarth"]["games"] = new System.Text.Json.Nodes.JsonArray("Game_Rescue");
			Player.SetSceneStart("Game_Rescue", typeof(QuizScenes.RescueScene));
		}

		// A knowledge of the open category played: its quiz gets the knowledge's question.
		protected G4_MainGame PlayKnowledge(string id)
		{
			Until<KnowledgeSelectorFormNormalStatus>(selector);
			Click(Knowledge(id));
			Assert.True(Is<PlayStatus>());
			Assert.True(RunUntilScene("Game_Rescue"));
			Assert.True(Player.RunUntil(() => G4_MainGame.alldata?["question"]["ques"][0]["qid"].ToString() == id + "Q4", 10), Player.Screen());
			return UnityEngine.Object.FindObjectOfType<G4_MainGame>();
		}

		protected KnowledgeCategoryButton Category(string id) => Surface(0).GetComponentsInChildren<KnowledgeCategoryButton>().First(b => b.Id == id);

		protected static bool Is<T>(GameObject go = null) where T : Behaviour
		{
			var s = (go ?? Player.Find("GameStatusMachine"))?.GetComponent<T>();
			return s != null && s.enabled;
		}

		protected static void Until<T>(GameObject go = null, double seconds = 20) where T : Behaviour =>
			Assert.True(Player.RunUntil(() => Is<T>(go), seconds), "no " + typeof(T).Name + ":\n" + Player.Screen());

		protected static T Wait<T>(Func<T> find) where T : class
		{
			T found = null;
			Assert.True(Player.RunUntil(() => (found = find()) != null, 20), "not found:\n" + Player.Screen());
			return found;
		}

		protected LevelEarthSurface Surface(int orientation) => observer.GetComponentsInChildren<LevelEarthSurface>()
			.FirstOrDefault(s => Mathf.RoundToInt(s.transform.rotation.eulerAngles.z) % 360 == orientation);

		protected static string[] Ids<T>(Component under) where T : Component =>
			under.GetComponentsInChildren<T>().Select(c => c.GetType().GetProperty("Id").GetValue(c).ToString()).ToArray();

		protected static T Box<T>() where T : Component => Wait(() => UnityEngine.Object.FindObjectOfType<T>());
	}
}
