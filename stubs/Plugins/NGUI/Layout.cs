// Stand-in for NGUI's layout parts (UIPanel, UIGrid, UIStretch, UIDraggablePanel, NGUITools, NGUIMath).
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	float mAlpha = 1f;

	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
}

public class UIGrid : MonoBehaviour
{
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;
	bool mStarted;

	void Start()
	{
		mStarted = true;
		Reposition();
	}

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	public void Reposition()
	{
		if (!mStarted) { repositionNow = true; return; }
		var list = new List<Transform>();
		foreach (Transform t in transform)
			if (t.gameObject.activeSelf) list.Add(t);
		int x = 0, y = 0;
		// Children always run in rows here; NGUI's grid can also lay them out in columns and sort
		// them by name.
		foreach (var t in list)
		{
			float z = t.localPosition.z;
			t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

public class UIStretch : MonoBehaviour
{
	public enum Style { None, Horizontal, Vertical, Both, BasedOnHeight, FillKeepingRatio, FitInternalKeepingRatio }

	/// <summary>
	/// The style is only stored; NGUI's UIStretch rescales the object to the screen each update.
	/// </summary>
	public Style style = Style.None;
	public Vector2 initialSize = Vector2.one;
}

public class UIDraggablePanel : MonoBehaviour
{
	Vector3 mStart;

	void Awake()
	{
		mStart = transform.localPosition;
	}

	// back to the unscrolled position
	public void ResetPosition()
	{
		transform.localPosition = mStart;
	}
}

public static class NGUITools
{
	public static GameObject GetRoot(GameObject go)
	{
		Transform t = go.transform;
		while (t.parent != null) t = t.parent;
		return t.gameObject;
	}
}

public static class NGUIMath
{
	// world bounds of the widgets under trans; a widget covers one unit of its transform, placed by its pivot
	public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
	{
		var widgets = trans.GetComponentsInChildren<UIWidget>();
		if (widgets.Length == 0) return new Bounds(trans.position, Vector3.zero);
		Bounds b = new Bounds();
		bool first = true;
		foreach (var w in widgets)
		{
			int p = (int)w.pivot;
			float left = -(p % 3) * 0.5f, bottom = -(2 - p / 3) * 0.5f;
			for (int i = 0; i < 4; i++)
			{
				Vector3 v = w.transform.TransformPoint(new Vector3(left + i % 2, bottom + i / 2, 0f));
				if (first) { b = new Bounds(v, Vector3.zero); first = false; }
				else b.Encapsulate(v);
			}
		}
		return b;
	}
}
