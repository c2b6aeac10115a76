/*
 * Sets static fields on a Java payment setup class; ReleaseMode and DebugMode write the same mode
 * field, so whichever runs later wins.
 */
using UnityEngine;

public class AndroidUPPaySetup {
	static AndroidJavaClass setup = new AndroidJavaClass("com.QualeZa.UnityPlugin.UPPay.Setup");
	public static void RecharghCheckUrl(string recharghCheckUrl) {
		setup.SetStatic<string>("recharghCheckUrl", recharghCheckUrl);
	}
	public static void ReleaseMode() {
		setup.SetStatic<string>("mode", "00");
	}
	public static void DebugMode() {
		setup.SetStatic<string>("mode", "01");
	}
}
