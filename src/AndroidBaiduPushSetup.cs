/*
 * Forwards Baidu push settings and binding calls to the Android plugin's static Setup class. Every
 * call is skipped unless ProductName.IsYouwill() is true, and in that case GetChannelId returns an
 * empty string. The Java class handle is created once, together with the singleton instance.
 */
using UnityEngine;

public class AndroidBaiduPushSetup : CasualLib.Singleton<AndroidBaiduPushSetup>
{
	private AndroidJavaClass setup = new AndroidJavaClass("com.QualeZa.UnityPlugin.BaiduPush.Setup");
	
	public static void SetUrl(string baseUrl)
	{
		if (ProductName.IsYouwill())
		{
			instance.setup.SetStatic("url", baseUrl);
		}
	}

	public static void SetApiKey(string key)
	{	
		if (ProductName.IsYouwill())
		{
			instance.setup.SetStatic("apiKey", key);
		}
	}
	
	public static string GetChannelId()
	{	
		if (ProductName.IsYouwill())
		{
			return instance.setup.GetStatic<string>("channelId");
		}
		return string.Empty;
	}

	public static void StartBinding()
	{
		if (ProductName.IsYouwill())
		{
			instance.setup.CallStatic("startBinding");
		}
	}

	public static void StopBinding()
	{
		if (ProductName.IsYouwill())
		{
			instance.setup.CallStatic("stopBinding");
		}
	}
}
