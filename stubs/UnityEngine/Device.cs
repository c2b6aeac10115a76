// Part of the stand-in for the Unity engine: Input, Screen, Camera, Physics and the other devices; they keep state only.
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Home = 278, Menu = 319, Mouse0 = 323 }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static int backFrame = -1, pressedAt = -1;
		internal static void Press() => pressedAt = Engine.frame;
		internal static void NextFrame() { if (pressedAt >= 0 && Engine.frame > pressedAt) { backFrame = Engine.frame; pressedAt = -1; } }
		internal static void Reset() { backFrame = pressedAt = -1; }
		public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && backFrame == Engine.frame;
		public static bool GetKey(KeyCode key) => GetKeyDown(key);
		public static bool GetKeyUp(KeyCode key) => key == KeyCode.Escape && backFrame >= 0 && backFrame == Engine.frame - 1;
		public static bool GetMouseButton(int button) => false;
		public static bool GetMouseButtonDown(int button) => false;
		public static bool GetMouseButtonUp(int button) => false;
		public static bool GetButtonUp(string name) => false;
		public static bool GetButtonDown(string name) => false;
		public static Vector3 mousePosition { get; set; }
		public static int touchCount => 0;
		public static Touch GetTouch(int index) => default;
		public static bool multiTouchEnabled { get; set; } = true;
		public static DeviceOrientation deviceOrientation => DeviceOrientation.LandscapeLeft;
		public static Vector3 acceleration => new Vector3(0, 0, -1);
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
		public int refreshRate { get; set; }
	}

	public enum iPhoneScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }
	public static class iPhoneSettings
	{
		public static iPhoneScreenOrientation screenOrientation { get; set; } = iPhoneScreenOrientation.LandscapeLeft;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 800;
		public static float dpi => 213;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static int sleepTimeout { get; set; }
		public static bool fullScreen { get; set; } = true;
		public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public class Camera : Behaviour
	{
		public static Camera main => Engine.FindAll(typeof(Camera)).Cast<Camera>().Where(c => c.enabled)
			.OrderBy(c => c.CompareTag("MainCamera") ? 0 : 1).FirstOrDefault();
		public static Camera current => main;
		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = 1;
		public float fieldOfView { get; set; } = 60;
		public float depth { get; set; }
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000;
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; }
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public float aspect => (float)Screen.width / Screen.height;
		// orthographic mapping around the camera's position
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float u = orthographicSize / (Screen.height / 2f);
			return transform.position + new Vector3((p.x - Screen.width / 2f) * u, (p.y - Screen.height / 2f) * u, p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var d = p - transform.position;
			float u = (Screen.height / 2f) / orthographicSize;
			return new Vector3(d.x * u + Screen.width / 2f, d.y * u + Screen.height / 2f, d.z);
		}
		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(p), transform.forward);
	}

	public struct Ray
	{
		public Vector3 origin { get; set; }
		public Vector3 direction { get; set; }
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float d) => origin + direction * d;
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
		public float distance { get; set; }
		public Transform transform => collider ? collider.transform : null;
	}

	// Nothing is rendered, so a ray hits nothing.
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity) { hit = default; return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity) { hit = default; return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity) => false;
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity) => new RaycastHit[0];
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}
	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public Vector3 velocity { get; set; }
	}
}
