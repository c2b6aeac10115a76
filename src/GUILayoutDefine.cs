/*
 * Shared GUILayout options and a centred 300x300 window rectangle.
 */
using UnityEngine;

public class GUILayoutDefine
{
	public static GUILayoutOption[] Options = new GUILayoutOption[]{
		GUILayout.Width (200),
		GUILayout.Height (100),
		GUILayout.ExpandWidth (true),
	};
	
	public static GUILayoutOption[] WindowOptions = new GUILayoutOption[]{
		GUILayout.Width(300),
	};
	
	/// <summary>
	/// Computed once when the class initializes, from the screen size at that moment. For example,
	/// a width of 1024 gives x = 362.
	/// </summary>
	public static Rect WindowRect = new Rect(Screen.width/2-150,Screen.height/2-150, 300, 300);
}
