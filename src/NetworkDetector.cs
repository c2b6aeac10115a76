/*
 * Wi-Fi and 3G checks call a Java plugin object created with the singleton, while IsInConnected
 * only asks Unity whether any network is reachable.
 */
using UnityEngine;
using Mp4UnityVideoPlayer;

using CasualLib;

public class NetworkDetector : Singleton<NetworkDetector> {

	AndroidJavaObject detector = new AndroidJavaObject("com.QualeZa.UnityPlugin.Main.NetworkDetector");

	public static bool IsInWifi() {
		return instance.detector.Call<bool>("IsInWifi");
	}

	public static bool IsIn3G() {
		return instance.detector.Call<bool>("IsIn3G");
	}

	public static bool IsInConnected() {
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

}
