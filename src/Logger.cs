/*
 * Forwards messages to Unity's console: both v overloads print only in Dev release builds, while
 * d, w and e always print.
 */
using UnityEngine;

using PL = UnityEngine.Debug;

public class Logger
{
	public static void v(string message)
	{
		if( ReleaseStore.IsDev() ){
			PL.Log( message );
		}
	}
	public static void v(System.Exception e)
	{
		if( ReleaseStore.IsDev() ){
			PL.LogException( e );
		}
	}
	public static void d(string message)
	{
		PL.Log( message );
	}
	public static void w(string message)
	{
		PL.LogWarning( message );
	}
	public static void e(string message)
	{
		PL.LogError( message );
	}
}
