// What changed between the old and the current PlayerProgress, and which changes were shown already;
// PlayerProgress.SetKnowledge starts a new round.
using System.Collections.Generic;
using CasualLib;

public class PlayerProgressDifferent : Singleton<PlayerProgressDifferent>
{
	/// <summary>
	/// Once set, CompletedKnowledges returns an empty list until the next Reset.
	/// </summary>
	private bool isCompletedCleared;

	/// <summary>
	/// Levels whose newly unlocked categories have been shown.
	/// </summary>
	private List<int> clearedCategoryLevels = new List<int>();

	/// <summary>
	/// Knowledge ids whose progress change has been shown.
	/// </summary>
	private List<string> resetKnowledges = new List<string>();

	/// <summary>
	/// Levels whose progress preview has been shown.
	/// </summary>
	private List<int> seenLevels = new List<int>();

	public static void Reset()
	{
		instance.isCompletedCleared = false;
		instance.clearedCategoryLevels.Clear();
		instance.resetKnowledges.Clear();
		instance.seenLevels.Clear();
	}

	// names of the knowledges that have just got their pass tag
	public static List<string> CompletedKnowledges()
	{
		var result = new List<string>();
		if (instance.isCompletedCleared) {
			return result;
		}

		foreach (var id in PlayerProgress.Knowledges()) {
			if (PlayerProgress.CurrentProgress(id).IsNewPass(PlayerProgress.OldProgress(id))) {
				// The display name comes from KnowledgeInfoTable; when that table has no entry,
				// the id itself is used.
				result.Add(LevelEarthTable<KnowledgeInfoTable, string, string>.Find(id) ?? id);
			}
		}
		return result;
	}

	public static bool IsNeedShowCompletedKnowledge()
	{
		return CompletedKnowledges().Count > 0;
	}

	public static void ClearCompletedKnowledges()
	{
		instance.isCompletedCleared = true;
	}

	public static List<string> UnlockKnowledgeCategory(int lv)
	{
		var result = new List<string>();
		if (instance.clearedCategoryLevels.Contains(lv)) {
			return result;
		}

		// Categories in the current data but not the old: old [C101] and current [C101, C102] give
		// [C102]; on a child's first reply old equals current, so none.
		var old = PlayerProgress.Categories(lv, true);
		foreach (var category in PlayerProgress.Categories(lv, false)) {
			if (!old.Contains(category)) {
				result.Add(category);
			}
		}
		return result;
	}

	public static bool IsHasUnlockKnowledgeCategory(int lv)
	{
		return UnlockKnowledgeCategory(lv).Count > 0;
	}

	public static void ClearUnlockKnowledgeCategory(int lv)
	{
		instance.clearedCategoryLevels.Add(lv);
	}

	public static bool IsKnowledgeProgressChange(string id)
	{
		// A knowledge counts as changed only while it has not been reset in this round and its
		// current progress differs from the old one.
		return !instance.resetKnowledges.Contains(id) && PlayerProgress.CurrentProgress(id).IsChange(PlayerProgress.OldProgress(id));
	}

	public static void ResetKnowledgeProgressChange(string id)
	{
		instance.resetKnowledges.Add(id);
	}

	// a level whose progress did not move has nothing to preview
	public static bool IsSeenLevelProgress(int lv)
	{
		// Progress values are compared exactly, so any difference between old and current leaves
		// the level unseen until SetSeenLevelProgress.
		return instance.seenLevels.Contains(lv) || PlayerProgress.OldLevelProgress(lv) == PlayerProgress.LevelProgress(lv);
	}

	public static void SetSeenLevelProgress(int lv)
	{
		instance.seenLevels.Add(lv);
	}
}
