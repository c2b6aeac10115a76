/*
 * Wraps the Android app-filter plugin. The setters write fields on a Java setup object, and Open
 * passes that object to the plugin dialog, so every setter must run before Open.
 * UpdateAppRecordUrl sets a static field on a separate Java class.
 */
using UnityEngine;
using MiniJSON;
using Exceptions;

public class AndroidAppFilter
{
	private AndroidJavaObject setup = new AndroidJavaObject("com.QualeZa.UnityPlugin.AppFilter.AppFilterSetup");
	
	public AndroidAppFilter()
	{
		
	}
	
	public void SetKid(string kid)
	{
		setup.Set("kid", kid);
	}
	
	public void SetPassword(string password)
	{
		setup.Set("password", password);
	}
	
	public void SetPersonal(bool isPersonal)
	{
		setup.Set("isPersonal", isPersonal);
	}
	
	public void Open()
	{
		var api = new AndroidJavaClass("com.QualeZa.UnityPlugin.AppFilter.AppFilterDialog");
		api.CallStatic("open", this.setup);
	}

	public static void UpdateAppRecordUrl(string url)
	{
		AndroidJavaClass setup = new AndroidJavaClass("com.QualeZa.UnityPlugin.AppFilter.Setup");
		setup.SetStatic("updateAppRecordUrl", url);
	}
}
