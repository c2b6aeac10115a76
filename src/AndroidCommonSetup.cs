/*
 * Sets global options on the Android plugin's common Setup class: debug mode and the base path of
 * its md5 file store.
 */
using UnityEngine;

public class AndroidCommonSetup
{
    private static AndroidJavaClass setup = new AndroidJavaClass("com.QualeZa.UnityPlugin.Common.Setup");

	public static void SetDebugMode(bool mode)
	{
		setup.SetStatic("debugMode", mode);
	}

	public static void SetMd5FileSystemPathBase(string path)
	{
		setup.CallStatic("setMd5FileSystemPathBase", path);
	}
}
