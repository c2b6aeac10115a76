/*
 * Static helpers around the CmBillingAndroid billing SDK. Sdk reads the "SDK"/"MeltaTo" config
 * value and caches it. IsChannel and IsCommon test its second character, and SdkHuman turns that
 * test into a label. Initial and Exit forward to CmBillingAndroid.Instance.
 */
using UnityEngine;
public class MeltaTo
{	
	
	public MeltaTo ()
	{
	}
	
	private static string _sdk = null;
	public static string Sdk
	{
		get
		{
			if (_sdk == null)
			{
				// If the config returns null, nothing is cached and the file is read again on the
				// next access.
				_sdk = LoadFile ();
			}
			return _sdk;
		}
	}
	
	public static string SdkHuman
	{
		get { return IsChannel () ? "Channel" : "Common"; }
	}
	
	public static bool IsChannel ()
	{
		// Throws if Sdk has fewer than two characters.
		return Sdk.Substring (1, 1) == "9";
	}
	
	public static bool IsCommon ()
	{
		return Sdk.Substring (1, 1) == "1";
	}
	
	
	public static void Initial (string gameObject, string runtimeScriptMethod)
	{
		CmBillingAndroid.Instance.InitializeApp (null, null, null, null, gameObject, runtimeScriptMethod);
	}
	
	public static void Initial ()
	{
		CmBillingAndroid.Instance.InitializeApp ();
	}
	
	public static void Exit()
	{
		CmBillingAndroid.Instance.ExitWithUI();
	}
	
	
	private static string LoadFile ()
	{
		return Config.Load ("SDK", "MeltaTo");
	}
}
