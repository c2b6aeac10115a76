/*
 * Keeps the main web server's base address for the current environment in a singleton and builds
 * the app's endpoint addresses from it: web views, lobby and app API calls, billing, logging, push
 * registration, version check and photo upload. SetDev, SetQa or SetDemo chooses the address by
 * ProductName.IsMeltaTo() and, for demo, by ReleaseStore. Each endpoint property reads Url at
 * every access, so it reflects whichever setter ran last.
 */
using CasualLib;
using UnityEngine;

public class MainServer : Singleton<MainServer> 
{
	private bool isSetting;
	private string server = string.Empty;

	private void SettingDev()
	{
		server = ProductName.IsMeltaTo()
			? "http://devcm.eduapp.example/"
			: "http://dev.eduapp.example/";
		isSetting = true;
	}

	private void SettingQa()
	{
		server = ProductName.IsMeltaTo()
			? "http://qacm.eduapp.example/"
			: "http://qa.eduapp.example/";
		isSetting = true;
	}

	/// <summary>
	/// For demo, a true ProductName.IsMeltaTo() takes precedence over the store check. Only when it
	/// is false do ReleaseStore.IsShandong() or IsGansu() pick the second host; otherwise the third
	/// is used.
	/// </summary>
	private void SettingDemo()
	{
		server = ProductName.IsMeltaTo()
			? "http://kids.kidsapp.example/"
				: ReleaseStore.IsShandong() || ReleaseStore.IsGansu()
					? "http://kids2.kidsapp.example/"
					: "http://app2.eduapp.example/";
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
			// Reading any endpoint before a setter has run fixes the dev address as a default. A
			// later setter still replaces it.
			if (!instance.isSetting)
			{
				instance.SettingDev();
			}

			return instance.server;
		}
	}
	
	static public string RecharegeUrl
	{
		get { return Url + "appwebview/starpoints_buy"; }
	}

	static public string LoginUrl
	{
		get { return Url + "appwebview/start"; }
	}

	static public string RegisterUrl
	{
		get { return Url + "appwebview/bindaccount"; }
	}

	static public string ParentCenterUrl
	{
		get { return Url + "appwebview/menu"; }
	}

	static public string ChildStoreUrl
	{
		get { return Url + "store"; }
	}

	static public string BuyChildUrl
	{
		get { return Url + "appwebview/buychild"; }
	}

	static public string ParentDisplayListAllUrl
	{
		// string.Format and concatenation give the same result here. Each path is appended
		// directly because every base address ends with a slash.
		get { return string.Format("{0}lobby/GetParentDisplayListAll", Url); }
	}


	static public string ModifyChildUrl
	{
		get { return string.Format("{0}appwebview/setchildinfo", Url); }
	}

    static public string PretestReportUrl
    {
        // The exam id is read from PlayerPrefs on every access, so the address follows whatever id
        // was saved last.
        get { return string.Format("{0}appwebview/PretestReport/{1}/1", Url, PlayerPrefs.GetString("ExamId")); }
    }

    static public string PretestParentSetupUrl
    {
        get { return string.Format("{0}appwebview/signup_parentsetup?IsFastLogin=true&ExamID={1}", Url, PlayerPrefs.GetString("ExamId")); }
    }

	static public string KnowledgeProgressUrl{
		get{ return string.Format("{0}appapi/GetChildProgress", Url); }
	}

    static public string BillingQuery
    {
        get { return Url + "appbilling/query"; }
    }

    static public string QueryChildListUrl
	{
		get { return Url + "appwebview/home"; }
	}
	
	static public string LogMeltaToBillingRequest
	{
		get { return Url + "log/MeltaToBillingRequest"; }
	}
	
	static public string LogMeltaToBillingResponse
	{
		get { return Url + "log/MeltaToBillingResponse"; }
	}

	static public string PushBinding
	{
		get { return Url + "ajax/deviceAdd"; }
	}

	static public string VersionCheck
	{
		get { return Url + "ajax/AppVersionCheck"; }
	}

	static public string UploadUrl
	{
		get { return Url + "ajax/EditMemberPhoto"; }
	}

	static public string HowToLearnUrl
	{
		get { return Url + "appwebview/how_to_earn"; }
	}

	static public string QueryMoneyUrl
	{
		get { return Url + "lobby/GetStarPoint"; }
	}

	static public string ApplePushUrl
	{
		get { return string.Format ("{0}ajax/IosRegister", Url); }
	}

	static public string LevelPriceUrl
	{
		get { return string.Format("{0}appapi/GetLevelPrice", Url); }
	}

	static public string BuyLevelUrl
	{
		get { return string.Format("{0}appapi/BuyLevel", Url); }
	}

	static public string UnreadMessageCountUrl
	{
		get { return string.Format("{0}appapi/GetUnreadMessageCount", Url); }
	}


}
