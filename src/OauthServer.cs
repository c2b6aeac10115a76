/*
 * Holds the OAuth server's base address per environment in a singleton, chosen the same way as the
 * other server classes. It appends recharge callback and check paths to that address.
 */
using CasualLib;
using UnityEngine;

public class OauthServer : Singleton<OauthServer>
{
	private bool isSetting;
	private string server = string.Empty;

	private void SettingDev()
	{
		server = ProductName.IsMeltaTo()
			? "http://oauthdevcm.eduapp.example/"
			: "http://oauthdev.eduapp.example/";
		isSetting = true;
	}

	private void SettingQa()
	{
		server = ProductName.IsMeltaTo()
			? "http://oauthqacm.eduapp.example/"
			: "http://oauthqa.eduapp.example/";
		isSetting = true;
	}

	private void SettingDemo()
	{
		// A true ProductName.IsMeltaTo() takes precedence; otherwise ReleaseStore decides between
		// the other two hosts.
		server = ProductName.IsMeltaTo()
			? "http://oauth.kidsapp.example/"
				: ReleaseStore.IsShandong() || ReleaseStore.IsGansu()
					? "http://oauthb.kidsapp.example/"
					: "http://oauth2.eduapp.example/";
		isSetting = true;
	}

	static public void SetDev()
	{
		instance.SettingDev();
	}
	
	static public void SetQa()
	{
		instance.SettingQa();
	}
	
	static public void SetDemo()
	{
		instance.SettingDemo();
	}

	static public string Url
	{
		get
		{
			// If SetDev, SetQa or SetDemo has not run beforehand, the dev address is used.
			if (!instance.isSetting)
			{
				instance.SettingDev();
			}

			return instance.server;
		}
	}

	static public string MockOauthBilling
	{
		get { return Url + "recharge/handle/meltato/callback.html"; }
	}
	
	static public string UPPayRecharghCheckUrl
	{
		get { return Url + "recharge/handle/chinapay/check.html"; }
	}
	
	static public string AppleRecharghCheckUrl
	{
		get { return Url + "recharge/handle/apple/check.html"; }
	}
}
