/// <summary>
/// Exposes the signed-in parent and child identity as static properties that read and write
/// PlayerPrefs keys directly, with no caching in this class. Other code reading the same keys, such
/// as cid and uid, therefore sees changes at once. The static accessors go through the singleton
/// instance only to reach the private properties. In the editor, OnAwake overwrites all eight keys
/// with fixed sample values, so every editor session starts as the same sample identity whatever
/// was saved before. IsInTrial is kept as a string, not a bool.
/// </summary>
public class PlayerPropertiy : CasualLib.Singleton<PlayerPropertiy>
{
	private string childId{
		get{
			return UnityEngine.PlayerPrefs.GetString("cid");}
		set{
			UnityEngine.PlayerPrefs.SetString("cid", value);}
	}

	private string childNickname{
		get{
			return UnityEngine.PlayerPrefs.GetString("ChildNickname");}
		set{
			UnityEngine.PlayerPrefs.SetString("ChildNickname", value);}
	}

	private string childSex{
		get{
			return UnityEngine.PlayerPrefs.GetString("ChildSex");}
		set{
			UnityEngine.PlayerPrefs.SetString("ChildSex", value);}
	}

	private string childPhotoUrl{
		get{
			return UnityEngine.PlayerPrefs.GetString("ChildPhotoUrl");}
		set{
			UnityEngine.PlayerPrefs.SetString("ChildPhotoUrl", value);}
	}

	private string userId{
		get{
			return UnityEngine.PlayerPrefs.GetString("uid");}
		set{
			UnityEngine.PlayerPrefs.SetString("uid", value);}
	}

	private string accessToken{
		get{
			return UnityEngine.PlayerPrefs.GetString("AccessToken");}
		set{
			UnityEngine.PlayerPrefs.SetString("AccessToken", value);}
	}
	
	private string parentPass {
		get {
			return UnityEngine.PlayerPrefs.GetString("ParentPass");}
		 set {
			UnityEngine.PlayerPrefs.SetString("ParentPass", value);}
	}
	
	private string isInTrial {
		get {
			return UnityEngine.PlayerPrefs.GetString("IsInTrial");}
		set {
			UnityEngine.PlayerPrefs.SetString("IsInTrial", value);}
	}
    
    public static string ChildId
    {
        get{
            return instance.childId;}
        set{
            instance.childId = value;
        }
    }

    public static string ChildNickname
    {
        get{
            return instance.childNickname;}
        set{
            instance.childNickname = value;
        }
    }

    public static string ChildSex
    {
        get{
            return instance.childSex;}
        set{
            instance.childSex = value;
        }
    }

    public static string ChildPhotoUrl
    {
        get{
            return instance.childPhotoUrl;}
        set{
            instance.childPhotoUrl = value;
        }
    }

    public static string UserId
    {
        get{
            return instance.userId;}
        set{
            instance.userId = value;
        }
    }
	
	public static string ParentPass
    {
        get{
            return instance.parentPass;}
        set{
            instance.parentPass = value;
        }
    }

    public static string AccessToken
    {
        get{
            return instance.accessToken;}
        set{
            instance.accessToken = value;
        }
    }
    
	public static string IsInTrial
    {
        get{
            return instance.isInTrial;}
        set{
            instance.isInTrial = value;
        }
    }
    
    protected override void OnAwake()
    {
    	if (UnityEngine.Application.isEditor)
    	{
	    	userId = "1499";
			childId = "1500";
			childPhotoUrl = PicServer.Url + "2014/06/30/436_c.jpg";
			childSex = "M";
			childNickname = "Silk";
			parentPass = "1111";
			accessToken = "abcdefghijk1234567890";
			isInTrial = "1";
		}
	}
}
