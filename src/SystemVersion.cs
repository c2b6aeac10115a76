/*
 * Forwards to AndroidVersion, converting the numeric version code to a string.
 */
using UnityEngine;

public class SystemVersion
{
	public static string Code ()
	{
		return AndroidVersion.Code().ToString();
	}

	public static string Name ()
	{
		return AndroidVersion.Name ();
	}
}
