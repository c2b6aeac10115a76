/*
 * Parses a JSON array of announcement entries into a shared static list of
 * AnnouncementSingleSetting objects. TestingString builds a sample JSON string of two entries with
 * the same array-of-objects shape that Set reads.
 */
using System.Collections.Generic;
using MiniJSON;

public class AnnouncementSetting
{
	/// <summary>
	/// Every caller shares this list. Set appends to it and nothing here clears it, so calling Set
	/// twice keeps both batches.
	/// </summary>
	static private List<AnnouncementSingleSetting> setup = new List<AnnouncementSingleSetting>();
	static public List<AnnouncementSingleSetting> Setup {
		get { return setup; }
	}
	static public void Set(string content)
	{
		// If the top-level JSON value is not an array, the cast yields null and the foreach below
		// throws.
		List<object> SettingList = Json.Deserialize(content) as List<object>;
		foreach(object element in SettingList)
		{
			setup.Add(new AnnouncementSingleSetting(element as Dictionary<string, object>));
		}
	}
	
	static public bool IsHaveAnySetting()
	{
		return (setup.Count != 0);
	}

	static public string TestingString()
	{
		List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();

		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(64);
		
		Dictionary<string, string> noticeTest3 = new Dictionary<string, string>(); 
		stringBuilder.AppendLine("[FF1989]★精英抽卡！蜀國武將特別加倍！[-]");
		stringBuilder.AppendLine("『加倍活動期間』");
		stringBuilder.AppendLine("2015/07/04 00:00到2015/07/10 23:59為止");
		stringBuilder.AppendLine();
		stringBuilder.AppendLine("[B0AFFF]期間限定抽卡！");
		stringBuilder.AppendLine("『張飛』、『簡雍』、『麋環』");
		stringBuilder.AppendLine("『關羽』機率加倍！[-]");
		stringBuilder.AppendLine();
		stringBuilder.AppendLine("[FCFF19]★期間限定關卡開放中[-]");
		noticeTest3.Add("message", stringBuilder.ToString());
		noticeTest3.Add("showRMB", "true");
		result.Add(noticeTest3);

		Dictionary<string, string> noticeTest4 = new Dictionary<string, string>();
		noticeTest4.Add("imageUrl", "http://media.gamestudio.example/art/700x270_0321_int.jpg");
		noticeTest4.Add("showStar", "true");
		result.Add(noticeTest4);

		return Json.Serialize(result);
	}
}
