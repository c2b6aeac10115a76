/*
 * Derives the remote URL and the local file names for a media item from its partial URL, using
 * only its last path segment. Names containing mp3 get no resolution prefix, while videos get an h
 * or s prefix, and local names also carry the stored uid. For example, clips/a.mp4 with uid 7 and
 * mark h gives remote app/movie/h_a.mp4 and save name h_7_a.mp4.
 */
using System;
using System.IO;
using UnityEngine;

public class MediaNameReslove
{
	private string partialUrl;
	
	public MediaNameReslove(string partialUrl)
	{
		this.partialUrl = partialUrl;
	}
	
	public string RemoteUrl()
	{
		if (isMp3())
		{
			return string.Format("{0}app/movie/{1}", CDNServer.DownloadHost, ShortName());
		}
		else
		{
			return string.Format("{0}app/movie/{2}_{1}", CDNServer.DownloadHost, ShortName(), ParentSetting.MovieResolutionMark());
		}
	}
	
	public string SaveShortName()
	{
		return ResolutionUidShortName(ParentSetting.MovieResolutionMark());
	}
	
	public string ShortName()
	{
		return Path.GetFileName(partialUrl);
	}

	public string HighResolutionUidShortName()
	{
		return ResolutionUidShortName("h");
	}
	
	public string StandardResolutionUidShortName()
	{
		return ResolutionUidShortName("s");
	}

	public string UidShortName()
	{
		return string.Format("{0}_{1}", PlayerPrefs.GetString("uid"), ShortName());
	}

	private bool isMp3()
	{
		// The check matches mp3 anywhere in the file name, not only as the extension.
		return ShortName().Contains("mp3");
	}

	private string ResolutionUidShortName(string resolutionMark)
	{
		if (isMp3())
		{
			return UidShortName();
		}
		else
		{
			return string.Format("{0}_{1}", resolutionMark, UidShortName());
		}
	}
	
	public string HighResolutionShortName()
	{
		return ResolutionShortName("h");
	}
	
	public string StandardResolutionShortName()
	{
		return ResolutionShortName("s");
	}
	
	private string ResolutionShortName(string resolutionMark)
	{
		if (isMp3())
		{
			return ShortName();
		}
		else
		{
			return string.Format("{0}_{1}", resolutionMark, ShortName());
		}
	}
}
