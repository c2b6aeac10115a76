/*
 * Keeps the picture server's base address for the current environment in a singleton and builds
 * two banner image addresses from it, one of them for iOS. The address is chosen by SetDev, SetQa
 * or SetDemo, or falls back to dev when Url is read first.
 */
using CasualLib;
using UnityEngine;

public class PicServer : Singleton<PicServer>
{
	private bool isSetting;
	private string server = string.Empty;

	private void SettingDev()
	{
		server = ProductName.IsMeltaTo()
			? "http://devpiccm.eduapp.example/"
			: "http://devpic.eduapp.example/";
		isSetting = true;
	}

	private void SettingQa()
	{
		server = ProductName.IsMeltaTo()
			? "http://qapiccm.eduapp.example/"
			: "http://qapic.eduapp.example/";
		isSetting = true;
	}

	private void SettingDemo()
	{
		server = ProductName.IsMeltaTo()
			? "http://pica.kidsapp.example/"
				: ReleaseStore.IsShandong() || ReleaseStore.IsGansu()
					? "http://picb.kidsapp.example/"
					: "http://pic2.eduapp.example/";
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
			// Reading Url before any setter has run fixes the dev address until a setter replaces
			// it.
			if (!instance.isSetting)
			{
				instance.SettingDev();
			}

			return instance.server;
		}
	}

	static public string BannerUrl
	{
		get { return Url + "app/banner/child_index.png"; }
	}

	static public string BannerIOSUrl
	{
		get { return Url + "app/banner/child_index_ios.png"; }
	}

}
