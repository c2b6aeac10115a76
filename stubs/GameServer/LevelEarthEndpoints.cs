// Stands in for the game's HTTP servers: the LevelEarth map's endpoints on the main server (the child's progress,
// a level's price and buying it against the child's balance).
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		JsonObject LevelEarth => Data["levelEarth"].AsObject();

		static Reply EarthInvalid(string msg) => Reply.Json(new JsonObject { ["valid"] = false, ["msg"] = msg });

		static Reply EarthResult(bool ok, string error = null) =>
			Reply.Json(new JsonObject { ["valid"] = true, ["data"] = new JsonObject { ["Result"] = ok ? "1" : "0", ["ErrMessage"] = error ?? "" } });

		// A level is locked when it is marked so, or left out above the child's level.
		static bool IsEarthLocked(JsonObject progress, int level)
		{
			var entry = progress["Levels"].AsArray().FirstOrDefault(l => l["Level"].GetValue<int>() == level);
			return entry != null ? (bool)entry["Lock"] : level > progress["Level"].GetValue<int>();
		}

		// The reply PlayerProgress.SetKnowledge reads: the child's progress with the quiz games.
		[Endpoint("main", "appapi/GetChildProgress")]
		Reply GetChildProgress(Request r)
		{
			var progress = LevelEarth["progress"][r["cid"] ?? ""];
			if (progress == null) return EarthInvalid("没有这个孩子");
			var data = progress.DeepClone().AsObject();
			data["Games"] = LevelEarth["games"].DeepClone();
			return Reply.Json(new JsonObject { ["valid"] = true, ["data"] = data });
		}

		[Endpoint("main", "appapi/GetLevelPrice")]
		Reply GetLevelPrice(Request r)
		{
			var progress = LevelEarth["progress"][r["cid"] ?? ""]?.AsObject();
			if (progress == null || !int.TryParse(r["unlockLevel"], out int level)) return EarthInvalid("参数错误");
			bool locked = IsEarthLocked(progress, level);
			return Reply.Json(new JsonObject { ["valid"] = true, ["data"] = new JsonObject
			{
				["Result"] = locked ? "1" : "0",
				["Price"] = locked ? LevelEarth["price"].DeepClone() : null,
			} });
		}

		// Pays the price in the chosen currency from the child's balance and opens the level with its first
		// category's knowledges to answer.
		[Endpoint("main", "appapi/BuyLevel")]
		Reply BuyLevel(Request r)
		{
			var progress = LevelEarth["progress"][r["cid"] ?? ""]?.AsObject();
			var child = Child(r["cid"] ?? "");
			string type = r["buyType"] ?? "";
			var price = LevelEarth["price"][type];
			if (progress == null || child == null || !int.TryParse(r["unlockLevel"], out int level)
				|| LevelEarth["levels"][level.ToString()] == null) return EarthInvalid("参数错误");
			if (price == null) return EarthResult(false, "不支持的购买方式");
			if (!IsEarthLocked(progress, level)) return EarthResult(false, "此等级已解锁");
			long cost = price.GetValue<long>(), balance = child[type]?.GetValue<long>() ?? 0;
			if (balance < cost) return EarthResult(false, "余额不足");
			child[type] = balance - cost;

			var ids = LevelEarth["levels"][level.ToString()].AsArray().Select(k => (string)k).ToList();
			string category = ids[0].Substring(0, ids[0].IndexOf('K'));
			var levels = progress["Levels"].AsArray();
			var old = levels.FirstOrDefault(l => l["Level"].GetValue<int>() == level);
			if (old != null) levels.Remove(old);
			levels.Add(new JsonObject
			{
				["Level"] = level, ["Lock"] = false, ["Progress"] = 0,
				["Categories"] = new JsonArray(category),
				["Knowledges"] = new JsonArray(ids.Select(id => (JsonNode)new JsonObject
				{
					["id"] = id, ["value"] = 0, ["status"] = id.StartsWith(category) ? "answering" : "locking", ["tag"] = "",
				}).ToArray()),
			});
			return EarthResult(true);
		}
	}
}
