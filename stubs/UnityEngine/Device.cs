// Part of the stand-in for the Unity engine: Input, Screen, Camera, Physics and the other devices; they keep state, and a
// touch's ray finds the box colliders it passes through.
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Escape = 27 }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

	public static class Input
	{
		static int backFrame = -1, pressedAt = -1;
		internal static void Press() => pressedAt = Engine.frame;
		internal static void NextFrame() { if (pressedAt >= 0 && Engine.frame > pressedAt) { backFrame = Engine.frame; pressedAt = -1; } }
		static int mouseDownFrame = -1, mouseUpFrame = -1;
		internal static void Reset() { backFrame = pressedAt = mouseDownFrame = mouseUpFrame = -1; }
		// the first mouse button goes down or up at the given point during the given frame
		internal static void Mouse(bool down, Vector3 at, int frame) { mousePosition = at; if (down) mouseDownFrame = frame; else mouseUpFrame = frame; }
		/// <summary>
		/// Only Escape, pressed through the back button, is ever down here, unlike Unity, which
		/// reports any key.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && backFrame == Engine.frame;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDownFrame == Engine.frame;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUpFrame == Engine.frame;
		public static bool GetButtonUp(string name) => name == "Fire1" && GetMouseButtonUp(0);
		public static Vector3 mousePosition { get; set; }
		public static DeviceOrientation deviceOrientation => DeviceOrientation.LandscapeLeft;
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public enum iPhoneScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }
	public static class iPhoneSettings
	{
		public static iPhoneScreenOrientation screenOrientation { get; set; } = iPhoneScreenOrientation.LandscapeLeft;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 800;
		public static float dpi => 213;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static Resolution currentResolution => new Resolution { width = width, height = height };
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// With no camera tagged MainCamera, any enabled camera is returned here, whereas Unity
		/// returns null.
		/// </summary>
		public static Camera main => Engine.FindAll(typeof(Camera)).Cast<Camera>().Where(c => c.enabled)
			.OrderBy(c => c.tag == "MainCamera" ? 0 : 1).FirstOrDefault();
		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = 1;
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		// orthographic mapping around the camera's position
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			// The mapping is always orthographic and ignores the camera's rotation and rect,
			// unlike Unity, which projects through the camera's actual view.
			float u = orthographicSize / (Screen.height / 2f);
			return transform.position + new Vector3((p.x - Screen.width / 2f) * u, (p.y - Screen.height / 2f) * u, p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var d = p - transform.position;
			float u = (Screen.height / 2f) / orthographicSize;
			return new Vector3(d.x * u + Screen.width / 2f, d.y * u + Screen.height / 2f, d.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin { get; set; }
		public Vector3 direction { get; set; }
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
	}

	// A ray hits the nearest active, enabled box collider that it passes through within maxDistance.
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
		{
			hit = default;
			direction = direction.normalized;
			float nearest = maxDistance;
			foreach (BoxCollider box in Engine.FindAll(typeof(BoxCollider)))
			{
				var t = box.transform;
				var scale = t.lossyScale;
				if (!box.enabled || scale.x * scale.y * scale.z == 0) continue;
				// in the box's own space the ray is o + d * distance, as in the world
				Vector3 o = t.InverseTransformPoint(origin), d = t.InverseTransformPoint(origin + direction) - o;
				// With near starting at 0, a box that holds the ray's origin is hit at distance 0,
				// whereas Unity's Raycast misses colliders the ray starts inside.
				float near = 0, far = nearest;
				foreach (var (start, step, center, size) in new[] { (o.x, d.x, box.center.x, box.size.x), (o.y, d.y, box.center.y, box.size.y), (o.z, d.z, box.center.z, box.size.z) })
				{
					float low = center - size / 2 - start, high = center + size / 2 - start;
					if (step == 0) { if (low > 0 || high < 0) near = float.PositiveInfinity; continue; }
					near = Mathf.Max(near, Mathf.Min(low / step, high / step));
					far = Mathf.Min(far, Mathf.Max(low / step, high / step));
				}
				if (near > far || (hit.collider && near == nearest)) continue;
				// Only the collider is filled; Unity also gives the point, normal and distance.
				hit = new RaycastHit { collider = box };
				nearest = near;
			}
			return hit.collider;
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}
}
