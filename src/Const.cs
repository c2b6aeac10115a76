/*
 * Application-wide actions.
 */
using UnityEngine;

public class Const
{
	public static void QuitAPP()
	{
		// Application.Quit closes the player; in the Unity editor it has no effect.
		Application.Quit();
	}
}
