/*
 * Bridges to the Android Background plugin class for the lobby background image. SetDefault and
 * GetBytes construct a Background instance with the current Unity activity, while IsUserDefined
 * and SetDefaultName touch static fields and need no instance.
 */
using UnityEngine;

public class AndroidBackground
{
	public static void SetDefault()
	{
		AndroidJavaClass obj = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = obj.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject background = new AndroidJavaObject("com.QualeZa.UnityPlugin.Main.Background", activity);
		background.CallStatic("setDefault");
	}
	
	public static bool IsUserDefined()
	{
		AndroidJavaClass background = new AndroidJavaClass("com.QualeZa.UnityPlugin.Main.Background");
		return background.GetStatic<bool>("isUserDefined");
	}

	/// <summary>
	/// Returns the user-chosen background as the raw bytes the plugin provides; turning them into a
	/// texture is left to the caller.
	/// </summary>
	public static byte[] GetBytes()
	{
		AndroidJavaClass obj = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = obj.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject background = new AndroidJavaObject("com.QualeZa.UnityPlugin.Main.Background", activity);
		return background.Call<byte[]>("getUserDefineBytes");
	}

	public static void SetDefaultName(string name)
	{
		AndroidJavaClass background = new AndroidJavaClass("com.QualeZa.UnityPlugin.Main.Background");
		background.SetStatic<string>("defaultName", name);
	}
}
