using UnityEngine;

public class ChildLock {

	public static void Enable ()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.QualeZa.UnityPlugin.ChildLock.Setup");
		jc.CallStatic("Enable");
	}
	
	public static void Disable ()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.QualeZa.UnityPlugin.ChildLock.Setup");
		jc.CallStatic("Disable");
	}
}
