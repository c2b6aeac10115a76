/*
 * One announcement from the server's list: a text ("message") or an image ("imageUrl"), and whether
 * closing it plays the coin ("showRMB") or the star ("showStar") animation. A missing key reads as
 * empty or false.
 */
using System;
using System.Collections.Generic;

public class AnnouncementSingleSetting
{
	Dictionary<string, object> setting;

	public AnnouncementSingleSetting() : this(null)
	{
	}

	public AnnouncementSingleSetting(Dictionary<string, object> setting)
	{
		this.setting = setting ?? new Dictionary<string, object>();
	}

	string Get(string key)
	{
		object value;
		return setting.TryGetValue(key, out value) && value != null ? value.ToString() : string.Empty;
	}

	public bool IsImageType()
	{
		return !string.IsNullOrEmpty(ImageUrl());
	}

	public bool IsShowRMB()
	{
		return string.Equals(Get("showRMB"), "true", StringComparison.OrdinalIgnoreCase);
	}

	public bool IsShowStar()
	{
		return string.Equals(Get("showStar"), "true", StringComparison.OrdinalIgnoreCase);
	}

	public string Message()
	{
		return Get("message");
	}

	public string ImageUrl()
	{
		return Get("imageUrl");
	}
}
