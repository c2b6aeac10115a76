/*
 * Table loader that hands out one new UIContentEntry per key and indexes it in m_mapEntry by that
 * key; a repeated key gets null instead of a second entry.
 */
using UnityEngine;
using System.Collections.Generic;


public class CUIContentTable : GUtTableLoader
{
	public Dictionary<int, UIContentEntry> m_mapEntry = new Dictionary<int, UIContentEntry>();
	
	protected override GUtTableEntry _MakeEntry(int iKey)
	{
		if (m_mapEntry.ContainsKey(iKey))
		{
			return null;
		}

		UIContentEntry pEntry = new UIContentEntry();
		if (!m_mapEntry.ContainsKey(iKey))
		{
			m_mapEntry.Add(iKey, pEntry);
		}
		return pEntry;
	}
}
