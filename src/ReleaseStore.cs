/*
 * Reads the release store name from the Global config once and caches it. Each check compares it
 * by exact match or by substring, so a name can satisfy several substring checks. Logger uses
 * IsDev to gate verbose output.
 */
using UnityEngine;

public class ReleaseStore
{
	private static string _source = null;
	
	public static string Source {
		get {
			if( _source == null ) {
				_source = LoadFile();
			}
			return _source;
		}
	}

	/// <summary>
	/// Returns false only when Source contains SDCMMS or GSCMMS; every other store, including Dev
	/// builds, counts as a web store.
	/// </summary>
	public static bool IsWebStore()
	{
		if (
		    IsShandong() 
		    || IsGansu()
		    ) {
			return false;
		}
		return true;
	}

	public static bool IsDev()
	{
		return (Source.Contains("Dev"));
	}

	public static bool IsMeltaTo()
	{
		return (Source == "MeltaTo");
	}
	
	public static bool Is360()
	{
		return (Source.Contains("ThreeSixZero"));
	}

	/// <summary>
	/// Ignores Source and always returns false.
	/// </summary>
	public static bool IsUseSplash()
	{
		return false;
	}
	
	public static bool IsIDaddy()
	{
		return (Source == "IDaddy");
	}
	
	public static bool IsWandoujia()
	{
		return (Source == "Wandoujia");
	}
	
	public static bool IsBaidu()
	{
		return (Source == "Baidu");
	}

	public static bool IsMeizu()
	{
		return (Source == "Meizu");
	}
	
	public static bool IsOppo()
	{
		return (Source == "Oppo");
	}
	public static bool IsHuawei()
	{
		return (Source == "Huawei");
	}
	public static bool IsLenovo()
	{
		return (Source == "Lenovo");
	}
	public static bool IsMI()
	{
		return (Source == "MI");
	}

	public static bool IsShandong()
	{
		return (Source.Contains("SDCMMS"));
	}
	
	public static bool IsGansu()
	{
		return (Source.Contains("GSCMMS"));
	}
	
	private static string LoadFile() {
		return Config.Load( "Global", "ReleaseStore" );
	}
}
