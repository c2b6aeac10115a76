/*
 * Checks for, or deletes, a downloaded media file by testing both the h and s user-specific names.
 * An item therefore counts as downloaded whichever resolution was saved.
 */
using UnityEngine;

public class MediaUtility
{
	public static bool IsFileExist(string partialUrl)
	{
		MediaNameReslove name = new MediaNameReslove(partialUrl);
		if (AndroidMd5File.Exists(name.HighResolutionUidShortName()))
		{
			return true;
		}
		if (AndroidMd5File.Exists(name.StandardResolutionUidShortName()))
		{
			return true;
		}
		return false;
	}
	
	public static void DeleteFile(string partialUrl)
	{
		MediaNameReslove name = new MediaNameReslove(partialUrl);
		if (AndroidMd5File.Exists(name.HighResolutionUidShortName()))
		{
			AndroidMd5File.Delete(name.HighResolutionUidShortName());
		}
		if (AndroidMd5File.Exists(name.StandardResolutionUidShortName()))
		{
			AndroidMd5File.Delete(name.StandardResolutionUidShortName());
		}
	}
}
