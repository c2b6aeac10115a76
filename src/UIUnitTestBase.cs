/*
 * Base for debug panels: IsActive decides whether a panel gets a toggle button, IsShow whether it
 * is drawn.
 */
using UnityEngine;

public abstract class UIUnitTestBase : MonoBehaviour
{
	public bool IsShow = false;
	public bool IsActive = true;
	public abstract void OnGUILayout();
}
