/*
 * The child's progress on the LevelEarth map. SetKnowledge reads the reply of appapi/GetChildProgress:
 * {"valid":true,"data":{"Level":2,"Games":["Game_FakeMonkey","Game_Valley"],
 *  "Levels":[{"Level":1,"Lock":false,"Progress":1,"Categories":["C101","C102"],
 *   "Knowledges":[{"id":"C101K1","value":1,"status":"correcting","tag":"Pass"}]}]}}
 * Games are scene names; Categories are the level's unlocked categories; status is locking, answering,
 * correcting or normal, tag a tag id ("Pass" or ""). A level left out is locked above Level, done below it.
 */
using System.Collections.Generic;
using CasualLib;
using LitJson;

public class PlayerProgress : Singleton<PlayerProgress>
{
	class LevelData
	{
		public bool Lock;
		public float Progress;
		public List<string> Categories = new List<string>();
		/// <summary>
		/// Keyed by knowledge id; a repeated id within one level keeps the last entry read.
		/// </summary>
		public Dictionary<string, KnowledgeProgress> Knowledges = new Dictionary<string, KnowledgeProgress>();
	}

	class Data
	{
		public string ChildId = string.Empty;
		/// <summary>
		/// Before any reply Level is 1 and Levels empty, so every level from 1 up reads as progress
		/// 0.
		/// </summary>
		public int Level = 1;
		public List<string> Games = new List<string>();
		public Dictionary<int, LevelData> Levels = new Dictionary<int, LevelData>();

		public LevelData Find(int lv)
		{
			LevelData data;
			Levels.TryGetValue(lv, out data);
			return data;
		}

		public float Progress(int lv)
		{
			var data = Find(lv);
			if (data != null) {
				return data.Progress;
			}
			// A level left out of the reply counts as done below Level and untouched at or above
			// it: with Level 3, level 1 gives 1 and level 5 gives 0.
			return lv < Level ? 1f : 0f;
		}

		public KnowledgeProgress Knowledge(string id)
		{
			// Levels in the reply are searched first; the first level holding the id answers.
			foreach (var data in Levels.Values) {
				if (data.Knowledges.ContainsKey(id)) {
					return data.Knowledges[id];
				}
			}
			// Then levels below Level that the reply left out: a knowledge the table lists there
			// counts as passed with value 1; anything else gets a default KnowledgeProgress.
			for (int lv = 1; lv < Level; lv++) {
				if (Find(lv) == null && LevelKnowledgeTable.Find(lv).Contains(id)) {
					return new KnowledgeProgress() { value = 1, status = KnowledgeProgress.Correcting, tag = KnowledgeProgress.PassTag };
				}
			}
			return new KnowledgeProgress();
		}
	}

	// the state before the last SetKnowledge of the same child
	private Data old = new Data();

	private Data current = new Data();

	private Dictionary<int, string> prices = new Dictionary<int, string>();

	public static void SetKnowledge(string json)
	{
		var jd = JsonMapper.ToObject(json);
		if (!(bool)jd["valid"]) {
			return;
		}

		var data = Parse(jd["data"]);
		// For a new child old is set to the same data as current, so nothing reads as changed on
		// that child's first reply, and stored unlock prices are dropped.
		if (data.ChildId != instance.current.ChildId) {
			instance.prices.Clear();
			instance.old = data;
		} else {
			instance.old = instance.current;
		}
		instance.current = data;

		// Clears the shown and cleared marks so the changes of this reply can be shown again.
		PlayerProgressDifferent.Reset();
	}

	static Data Parse(JsonData jd)
	{
		var data = new Data();
		// The child id comes from PlayerPropertiy, not from the reply.
		data.ChildId = PlayerPropertiy.ChildId;
		data.Level = (int)jd["Level"];
		for (int i = 0; i < jd["Games"].Count; i++) {
			data.Games.Add((string)jd["Games"][i]);
		}

		var levels = jd["Levels"];
		for (int i = 0; i < levels.Count; i++) {
			var level = new LevelData();
			level.Lock = (bool)levels[i]["Lock"];
			level.Progress = ToFloat(levels[i]["Progress"]);

			var categories = levels[i]["Categories"];
			for (int j = 0; j < categories.Count; j++) {
				level.Categories.Add((string)categories[j]);
			}

			var knowledges = levels[i]["Knowledges"];
			for (int j = 0; j < knowledges.Count; j++) {
				var k = knowledges[j];
				level.Knowledges[(string)k["id"]] = new KnowledgeProgress() {
					value = ToFloat(k["value"]),
					status = (string)k["status"],
					tag = (string)k["tag"]
				};
			}
			// A level listed twice keeps its later entry.
			data.Levels[(int)levels[i]["Level"]] = level;
		}
		return data;
	}

	static float ToFloat(JsonData jd)
	{
		if (jd.IsDouble) {
			return (float)(double)jd;
		}
		// LitJson gives a JSON number as double, long or int; each is turned into float, so 1 and
		// 1.0 both read as 1f.
		return jd.IsLong ? (long)jd : (int)jd;
	}

	public static int Level()
	{
		return instance.current.Level;
	}

	public static float LevelProgress(int lv)
	{
		return instance.current.Progress(lv);
	}

	public static float OldLevelProgress(int lv)
	{
		return instance.old.Progress(lv);
	}

	public static bool IsLevelLock(int lv)
	{
		var data = instance.current.Find(lv);
		// With Level 2, a level 3 missing from the reply is locked and a level 1 missing is open.
		return data != null ? data.Lock : lv > Level();
	}

	public static bool IsKnowledgeCategoryLock(int lv, string category)
	{
		var data = instance.current.Find(lv);
		// A missing level has its categories locked from Level upward; a listed level locks a
		// category when the level is locked or the category is not among its unlocked ones.
		return data == null ? lv >= Level() : data.Lock || !data.Categories.Contains(category);
	}

	public static KnowledgeProgress CurrentProgress(string id)
	{
		return instance.current.Knowledge(id);
	}

	public static KnowledgeProgress OldProgress(string id)
	{
		return instance.old.Knowledge(id);
	}

	// the stamp falls when a knowledge of the level has just got its pass tag
	public static bool IsNeedPlayStampSound(int lv)
	{
		foreach (var id in Knowledges(lv)) {
			// Only knowledges whose change has not been reset through PlayerProgressDifferent
			// count.
			if (PlayerProgressDifferent.IsKnowledgeProgressChange(id) && CurrentProgress(id).IsNewPass(OldProgress(id))) {
				return true;
			}
		}
		return false;
	}

	public static List<string> QuizGames()
	{
		// A copy, so callers cannot alter the stored game list.
		return new List<string>(instance.current.Games);
	}

	public static string UnlockLevelPrice(int lv)
	{
		string price;
		// Null until a price is set for the level; prices are dropped when a new child's reply
		// arrives.
		instance.prices.TryGetValue(lv, out price);
		return price;
	}

	public static void SetUnlockLevelPrice(int lv, string price)
	{
		instance.prices[lv] = price;
	}

	// knowledge ids of every level, in reply order
	internal static List<string> Knowledges()
	{
		var result = new List<string>();
		foreach (var data in instance.current.Levels.Values) {
			result.AddRange(data.Knowledges.Keys);
		}
		return result;
	}

	internal static List<string> Knowledges(int lv)
	{
		var data = instance.current.Find(lv);
		return data != null ? new List<string>(data.Knowledges.Keys) : new List<string>();
	}

	internal static List<string> Categories(int lv, bool isOld)
	{
		var data = (isOld ? instance.old : instance.current).Find(lv);
		// The stored list itself is returned, not a copy.
		return data != null ? data.Categories : new List<string>();
	}
}
