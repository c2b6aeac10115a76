/*
 * Writes the HTTP timeout in seconds to a static field of a Java setup class.
 */
using UnityEngine;

public class AndroidHttpLoaderSetup {

	static AndroidJavaClass setup = new AndroidJavaClass("com.QualeZa.UnityPlugin.HttpUtility.Setup");

	public static void SetTimeout(int sec){
		setup.SetStatic<int> ("TimeoutSec", sec);
	}
}
