// Part of the stand-in for the Unity engine: Transform hierarchy and RectTransform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Holds each transform's local pose with a parent link and an ordered child list, deriving
	/// world values through the parent chain.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> kids = new List<Transform>();
		internal Vector3 lp, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;

		public Transform parent { get => parentT; set => SetParent(value, true); }
		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentT) return;
			Vector3 wp = position, sc = lossyScale; Quaternion wr = rotation;
			bool was = go.activeInHierarchy;
			parentT?.kids.Remove(this);
			parentT = p;
			p?.kids.Add(this);
			if (worldPositionStays)
			{
				position = wp; rotation = wr;
				var ps = p ? p.lossyScale : Vector3.one;
				ls = new Vector3(Div(sc.x, ps.x), Div(sc.y, ps.y), Div(sc.z, ps.z));
			}
			if (was != go.activeInHierarchy) Engine.Activation(go, !was);
		}
		static float Div(float a, float b) => b == 0 ? 0 : a / b;

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Quaternion localRotation { get => lr; set => lr = value; }
		public Vector3 localScale { get => ls; set => ls = value; }
		public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
		public Vector3 position { get => parentT ? parentT.TransformPoint(lp) : lp; set => lp = parentT ? parentT.InverseTransformPoint(value) : value; }
		public Quaternion rotation { get => parentT ? parentT.rotation * lr : lr; set => lr = parentT ? Quaternion.Inverse(parentT.rotation) * value : value; }
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => parentT ? Vector3.Scale(parentT.lossyScale, ls) : ls;
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;

		public Vector3 TransformPoint(Vector3 p)
		{
			var v = lr * Vector3.Scale(ls, p) + lp;
			return parentT ? parentT.TransformPoint(v) : v;
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			var v = Quaternion.Inverse(lr) * ((parentT ? parentT.InverseTransformPoint(p) : p) - lp);
			return new Vector3(Div(v.x, ls.x), Div(v.y, ls.y), Div(v.z, ls.z));
		}
		public void Translate(Vector3 t) => position += rotation * t;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

		public Transform root { get { var t = this; while (t.parentT) t = t.parentT; return t; } }
		public int childCount => kids.Count;
		public Transform GetChild(int index) => kids[index];
		/// <summary>
		/// Root objects keep no order here: their index reads 0 and setting it does nothing, while
		/// Unity also orders scene roots.
		/// </summary>
		public int GetSiblingIndex() => parentT ? parentT.kids.IndexOf(this) : 0;
		public void SetSiblingIndex(int index)
		{
			if (!parentT) return;
			parentT.kids.Remove(this);
			parentT.kids.Insert(Mathf.Clamp(index, 0, parentT.kids.Count), this);
		}
		public Transform Find(string path)
		{
			var t = this;
			foreach (var part in path.Split('/'))
			{
				t = t.kids.Find(k => k.go.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string name) => Find(name);
		public IEnumerator GetEnumerator() => kids.ToArray().GetEnumerator();
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	public static class RectTransformUtility
	{
		// without a camera (overlay canvas) screen and world coincide; else through the camera, at the rectangle's depth
		public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			var z = rect ? rect.position.z : 0;
			worldPoint = cam ? cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, z)) : new Vector3(screenPoint.x, screenPoint.y, z);
			worldPoint.z = z;
			// Always succeeds. Unity returns false when the screen ray misses the rectangle's
			// plane.
			return true;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
		/// <summary>
		/// The size is sizeDelta, as if the anchors coincided. In Unity, stretched anchors make the
		/// size depend on the parent's size.
		/// </summary>
		public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
	}
}
