/*
 * The back key of the current scene: Push adds an action, and each press of the back key runs the
 * latest pushed action whose owner still exists. The keeper object belongs to the scene, so a scene
 * load drops the actions. An open web page takes the key first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIBackKey : MonoBehaviour
{
	static UIBackKey current;
	List<Action> actions = new List<Action>();

	public static void Push(Action action)
	{
		if (current == null) {
			current = new GameObject("UIBackKey").AddComponent<UIBackKey>();
		}
		current.actions.Add(action);
	}

	void Update()
	{
		if (!Input.GetKeyDown(KeyCode.Escape) || UIWebBrowser.Top != null) {
			return;
		}
		actions.RemoveAll(action => action.Target is UnityEngine.Object && (UnityEngine.Object)action.Target == null);
		if (actions.Count != 0) {
			actions[actions.Count - 1]();
		}
	}
}
