/*
 * Holds the CDN base address for the current environment in a singleton and derives the download
 * and asset-bundle folders from it. SetDev, SetQa or SetDemo picks the address, branching on
 * ProductName.IsMeltaTo() and, for demo, on ReleaseStore. If none of them has run before Url is
 * first read, the dev address is chosen.
 */
using CasualLib;
using UnityEngine;

public class CDNServer : Singleton<CDNServer>
{
	private bool isSetting;
	private string server = string.Empty;

	private void SettingDev()
	{
		server = ProductName.IsMeltaTo()
			? "http://devcm.eduapp.example:8001/"
			: "http://dev.eduapp.example:8001/";
		isSetting = true;
	}

	private void SettingQa()
	{
		server = ProductName.IsMeltaTo()   
			? "http://qacm.eduapp.example:8001/" 
				: "http://qa.eduapp.example:8001/";
		isSetting = true;
	}

	private void SettingDemo()
	{
		server = ProductName.IsMeltaTo()
			? "http://cdna.cdnhost.example/"
				: ReleaseStore.IsShandong() || ReleaseStore.IsGansu()
					? "http://cdnb.cdnhost.example/"
					: "http://cdn2.eduapp.example/";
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
			if (!instance.isSetting)
			{
				instance.SettingDev();
			}

			return instance.server;
		}
	}
	
	static public string DownloadHost
	{
		get { return Url + "Download/";	}
	}
	
	static public string AssetBundleHost
	{
		get
		{
			var host = string.Empty;

			// iOS and Android get their own folders, and the Windows editor reuses the Android
			// folder. Any other platform gets an empty string, so the caller receives no host.
			switch (Application.platform)
			{
			case RuntimePlatform.IPhonePlayer:
				host = string.Format("{0}AssetBundle/Iphone/", Url);
				break;
			case RuntimePlatform.Android:
				host = string.Format("{0}AssetBundle/Android/", Url);
				break;
            case RuntimePlatform.WindowsEditor:
                    host = string.Format("{0}AssetBundle/Android/", Url);
                    break;
			}

			return host;
		}
	}
}
