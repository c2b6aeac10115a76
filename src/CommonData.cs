/*
 * Data shared by every scene: the UI texts by id, read once from the table Resources/UIContent.
 */
using UnityEngine;

public class CommonData
{
	static CUIContentTable uiContentTable = null;

	public static string UIContent(int id)
	{
		if (uiContentTable == null)
		{
			uiContentTable = new CUIContentTable();
			uiContentTable.Load((Resources.Load("UIContent") as TextAsset).text);
		}
		UIContentEntry entry;
		return uiContentTable.m_mapEntry.TryGetValue(id, out entry) ? entry.m_Text : string.Empty;
	}
}
