/*
 * Reads the app's version code and version name from a Java helper's static methods; each call
 * builds a fresh class handle.
 */
using UnityEngine;

public class AndroidVersion {
	public static int Code(){
		AndroidJavaClass version = new AndroidJavaClass("com.QualeZa.UnityPlugin.Common.Version");
		return version.CallStatic<int> ("code");
	}
	
	public static string Name(){
		AndroidJavaClass version = new AndroidJavaClass("com.QualeZa.UnityPlugin.Common.Version");
		return version.CallStatic<string> ("name");
	}
}
