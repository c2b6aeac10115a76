/*
 * Opens windows from Resources under a parent: the window is placed at the given position, in
 * front of the parent by its type's depth, with the given scale. A missing resource opens nothing.
 */
using UnityEngine;

public class CUITool : Daemon<CUITool>
{
	// Each type is the z depth its windows take in front of the parent.
	public enum WindowType
	{
		WT_WINODW = -300,
	}

	public GameObject OpenWindow(string path, GameObject parent, WindowType type, Vector2 position, Vector3 scale)
	{
		Object resource = Resources.Load(path);
		if (resource == null) {
			return null;
		}
		GameObject window = Instantiate(resource) as GameObject;
		window.transform.parent = parent.transform;
		window.transform.localPosition = new Vector3(position.x, position.y, (float)type);
		window.transform.localScale = scale;
		return window;
	}
}
