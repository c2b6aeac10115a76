/*
 * Reads the product edition name from the Global config once, caches it, and tests it for the two
 * edition names by substring.
 */
using UnityEngine;

public class ProductName{

	private static string _source = null;

	public static string Source {
		get {
			if( _source == null ) {
				_source = LoadFile();
			}
			return _source;
		}
	}

	public static bool IsBridevel()
	{
		return (Source.Contains("优悦学堂"));
	}

	// The 优悦学堂 edition is the one called Youwill.
	public static bool IsYouwill()
	{
		return IsBridevel();
	}

	public static bool IsMeltaTo()
	{
		return (Source.Contains("咪咕乐学"));
	}

	private static string LoadFile() {
		return Config.Load( "Global", "ProductName" );
	}
}
