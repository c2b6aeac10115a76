/*
 * Turns an Android-side child lock on or off by calling a static method of a Java plugin class.
 * Each call creates a JNI class handle and disposes it afterwards.
 */
using UnityEngine;

public class ChildLock {

	public static void Enable ()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.QualeZa.UnityPlugin.ChildLock.Setup"))
			jc.CallStatic("Enable");
	}
	
	public static void Disable ()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.QualeZa.UnityPlugin.ChildLock.Setup"))
			jc.CallStatic("Disable");
	}
}
