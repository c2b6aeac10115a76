// Part of the stand-in for the Unity engine: the host's entry (paths, scenes, frames, input and the screen as text).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	/// <summary>
	/// Drives the engine from a host program. It sets paths and scene start types, runs frames
	/// paced at sixty per second, and fakes clicks, the back key, swipes and OnGUI passes. It gives
	/// the visible hierarchy and its texts back as a string. Reset clears engine, time, input,
	/// preferences and view cache, and sets the screen back to 1280 by 800.
	/// </summary>
	public static class Player
	{
		public static string ResourcesPath { get; set; } = "Resources";
		public static string StreamingAssetsPath { get; set; } = "StreamingAssets";
		public static string DataPath { get; set; } = ".";
		public static string PersistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "unity-persistent");
		public static string ServerProxy { get; set; } = Environment.GetEnvironmentVariable("http_proxy");
		public static NetworkReachability Reachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void SetSceneStart(string scene, params Type[] startTypes)
		{
			Engine.starts[scene] = startTypes;
			if (!Engine.scenes.Contains(scene)) Engine.scenes.Add(scene);
		}
		public static void LoadScene(string scene) => Engine.LoadScene(scene);

		static readonly Stopwatch pace = Stopwatch.StartNew();
		static double next;
		static void Frame()
		{
			var wait = next - pace.Elapsed.TotalSeconds;
			if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
			next = Math.Max(next, pace.Elapsed.TotalSeconds - 0.1) + 1.0 / 60;
			Engine.Frame();
		}
		public static void RunFrames(int n) { for (int i = 0; i < n; i++) Frame(); }
		public static bool RunUntil(Func<bool> cond, double timeoutSeconds)
		{
			var end = pace.Elapsed.TotalSeconds + timeoutSeconds;
			while (!cond())
			{
				if (pace.Elapsed.TotalSeconds > end) return false;
				Frame();
			}
			return true;
		}

		public static GameObject Find(string nameOrPath) => Engine.Find(nameOrPath);
		public static void Click(GameObject go)
		{
			if (!go || !go.activeInHierarchy) throw new ArgumentException($"cannot click {(go ? go.name : "a missing object")}: it is not active");
			var col = go.GetComponent<Collider>();
			if (col == null || col.enabled)
			{
				go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
				go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
				go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			}
			foreach (var b in go.GetComponents<UI.Button>()) if (b.enabled && b.interactable) b.onClick.Invoke();
			foreach (var h in go.GetComponents<IPointerClickHandler>()) h.OnPointerClick(new PointerEventData(EventSystem.current));
		}
		public static void PressBack() => Input.Press();
		// the phone's screen, in pixels (1280 by 800 unless set)
		public static void SetScreen(int width, int height) { UnityEngine.Screen.width = width; UnityEngine.Screen.height = height; }
		// a touch dragged across the screen (from == to is a tap): down during the next frame, up during the one after
		public static void Swipe(Vector3 from, Vector3 to)
		{
			Input.Mouse(true, from, Engine.frame + 1);
			Frame();
			Input.Mouse(false, to, Engine.frame + 1);
			Frame();
		}
		// one OnGUI pass over the active objects, pressing the named button; gives what was drawn, a line each
		public static string Gui(string press = null)
		{
			GUILayout.drawn.Clear();
			GUILayout.pressed = press;
			foreach (var g in Engine.objects.ToArray())
				if (g.activeInHierarchy)
					foreach (var c in g.comps.ToArray())
						if (!c.destroyed && (!(c is Behaviour b) || b.enabled)) Engine.Call(c, "OnGUI");
			GUILayout.pressed = null;
			return string.Join("\n", GUILayout.drawn);
		}

		public static string Screen()
		{
			var sb = new StringBuilder();
			void Dump(GameObject g, int depth)
			{
				sb.Append(' ', depth * 2).Append(g.name);
				foreach (var c in g.comps)
				{
					if (c is Behaviour b && !b.enabled) continue;
					var t = c.GetType();
					var text = t.GetProperty("text")?.PropertyType == typeof(string) ? t.GetProperty("text").GetValue(c)
						: t.GetField("text")?.FieldType == typeof(string) ? t.GetField("text").GetValue(c) : null;
					if (text != null) sb.Append(" \"").Append(text.ToString().Replace("\n", "\\n")).Append('"');
				}
				sb.AppendLine();
				foreach (var k in g.transform.kids) if (k.go.selfActive) Dump(k.go, depth + 1);
			}
			foreach (var g in Engine.objects.ToArray()) if (g.transform.parentT == null && g.activeInHierarchy) Dump(g, 0);
			return sb.ToString();
		}

		public static void Reset()
		{
			Engine.Reset();
			Time.Reset();
			Input.Reset();
			SetScreen(1280, 800);
			PlayerPrefs.Forget();
			Views.cache.Clear();
			next = 0;
		}
	}
}
