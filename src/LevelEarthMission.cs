using CasualLib;
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Remembers which level groups the current child has seen, stored in PlayerPrefs as a
/// comma-separated list under a key built from the child id. Load re-reads the list only when the
/// child changes, and each public call runs it first.
/// </summary>
public class LevelEarthMission : Singleton<LevelEarthMission>
{
	private List<int> seenLevels = new List<int>();

	// the child whose seen-list is loaded; another child's is loaded on first use
	private string loadedKey;

	private string saveKey
	{
		get
		{
			return string.Format("LevelEarthMissionSeen_{0}", PlayerPropertiy.ChildId);
		}
	}

	protected override void OnAwake()
	{
		Load();
	}

	public static bool IsSeen(int lv)
	{
		LevelEarthMission.instance.Load();
		// Locked levels and fully completed levels count as seen without checking the list.
		if (PlayerProgress.IsLevelLock(lv)) {
			return true;
		}

		if (PlayerProgress.LevelProgress(lv) >= 1f) {
			return true;
		}
		
		// (lv - 1) / 3 is integer division before CeilToInt, so levels are grouped in threes:
		// levels 1–3 give 0, and level 5 gives 4 / 3 = 1.
		int regularLevel = Mathf.CeilToInt((lv - 1) / 3);
		return LevelEarthMission.instance.seenLevels.Contains(regularLevel);
	}

	public static void SetSeen(int lv)
	{
		LevelEarthMission.instance.Load();
		int regularLevel = Mathf.CeilToInt((lv - 1) / 3);
		// No duplicate check is made, so the same group can appear in the list more than once.
		LevelEarthMission.instance.seenLevels.Add(regularLevel);
		
		LevelEarthMission.instance.Save();
	}

	private void Load()
	{
		if (loadedKey == saveKey) {
			return;
		}
		loadedKey = saveKey;
		seenLevels.Clear();

		string s = PlayerPrefs.GetString(saveKey);
		if (string.IsNullOrEmpty(s)) {
			return;
		}

		var levels = s.Split(",".ToCharArray());
		foreach (var l in levels) {
			// Convert.ToInt32 throws on any entry that is not a number.
			seenLevels.Add(Convert.ToInt32(l));
		}
	}

	private void Save()
	{
		List<string> levels = new List<string>();
		foreach (var i in seenLevels) {
			levels.Add(i.ToString());
		}

		PlayerPrefs.SetString(saveKey, string.Join(",", levels.ToArray()));
	}
}
