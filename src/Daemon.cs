/*
 * A service kept for the whole run: each T is one component of the single "#Daemon" object, which
 * survives scene loads. Instance (or Create) finds or adds it.
 */
using UnityEngine;

public class Daemon<T> : MonoBehaviour where T : Daemon<T>
{
	static T instance;

	public static T Instance {
		get {
			return Create();
		}
	}

	public static T Create()
	{
		if (instance == null) {
			GameObject root = GameObject.Find("#Daemon");
			if (root == null) {
				root = new GameObject("#Daemon");
				DontDestroyOnLoad(root);
			}
			instance = root.GetComponent<T>();
			if (instance == null) {
				instance = root.AddComponent<T>();
			}
		}
		return instance;
	}
}
