// Part of the stand-in for the Unity engine: renderers, audio, animation, particles, canvas and immediate GUI; they keep state and show nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; } = new Material();
		public int sortingOrder { get; set; }
	}
	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	public class AudioSource : Behaviour
	{
		float startedAt = -1;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public bool loop { get; set; }
		public bool mute { get; set; }
		// playing lasts the clip's length (0 for a placeholder) unless it loops
		public bool isPlaying => startedAt >= 0 && (loop || Time.realtimeSinceStartup - startedAt < (clip ? clip.length : 0));
		public void Play() => startedAt = clip ? Time.realtimeSinceStartup : -1;
		public void Stop() => startedAt = -1;
		/// <summary>
		/// PlayOneShot does nothing in this stub, while Unity plays the clip once, scaled by
		/// volumeScale.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { }
	}

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public class AnimationClip : Object
	{
		public float length { get; set; }
	}
	public class Animation : Behaviour
	{
		string playing;
		public AnimationClip clip { get; set; }
		public bool isPlaying => playing != null;
		public bool Play() => Play(clip ? clip.name : "");
		/// <summary>
		/// Any name, even an empty one, returns true here and stays playing until Stop, while Unity
		/// returns false when no clip has that name and stops a non-looping clip at its end.
		/// </summary>
		public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer) { playing = animation; return true; }
		public void Stop() => playing = null;
	}

	public class ParticleSystem : Component
	{
		float startedAt = -1;
		public float duration { get; set; } = 5;
		public bool loop { get; set; } = true;
		public bool playOnAwake { get; set; } = true;
		void Awake() { if (playOnAwake) Play(); }
		public bool isPlaying => IsAlive();
		public bool IsAlive(bool withChildren = true) => startedAt >= 0 && (loop || Time.time - startedAt < duration);
		public void Play(bool withChildren = true) => startedAt = Time.time;
		public void Stop(bool withChildren = true) => startedAt = -1;
		public void Clear(bool withChildren = true) { }
	}

	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
	public class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public float planeDistance { get; set; } = 100;
		public int sortingOrder { get; set; }
	}
	public class CanvasGroup : Component
	{
		public float alpha { get; set; } = 1;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
	}

	// OnGUI runs only when the host asks (Player.Gui): buttons and labels are written down as drawn, and
	// the one button the host names answers pressed.
	public sealed class GUILayoutOption { }
	public static class GUILayout
	{
		internal static readonly System.Collections.Generic.List<string> drawn = new System.Collections.Generic.List<string>();
		internal static string pressed;
		public static bool Button(string text, params GUILayoutOption[] options) { drawn.Add("[" + text + "]"); return text == pressed; }
		public static void Label(string text, params GUILayoutOption[] options) => drawn.Add(text);
		public static void Box(Texture image, params GUILayoutOption[] options) { }
		public static string TextField(string text, params GUILayoutOption[] options) => text;
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void BeginVertical(string style, params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static GUILayoutOption Width(float w) => new GUILayoutOption();
		public static GUILayoutOption Height(float h) => new GUILayoutOption();
		public static GUILayoutOption ExpandWidth(bool expand) => new GUILayoutOption();
		/// <summary>
		/// The window function is never called here, so nothing inside the window is drawn or
		/// recorded, while Unity calls it to lay out the window's contents.
		/// </summary>
		public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options) => screenRect;
	}
	public static class GUI
	{
		public delegate void WindowFunction(int id);
	}
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
