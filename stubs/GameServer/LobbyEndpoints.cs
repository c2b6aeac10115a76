// Stands in for the game's servers: the lobby's media and app lists, store purchases against the child's balance, play
// records, the deleted list, the child store page, the banner picture and the CDN's menu icon bundles.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		JsonObject Media => Data["media"].AsObject();
		JsonObject Child(string id) => Data["children"].AsArray().FirstOrDefault(c => (string)c["id"] == id)?.AsObject();
		// A child's lobby lists; a child with none yet starts with empty ones.
		JsonObject Lists(string childId) => (Data["lobby"][childId] ??= JsonNode.Parse("{\"SongList\":[],\"StoryList\":[],\"QuizGameList\":[]," +
			"\"BuyedPurchaseList\":[],\"DeletedSongAndStoryList\":[],\"ChildPreTestList\":[]}")).AsObject();
		static JsonNode Params(Request r) => JsonNode.Parse(r["params"] ?? "{}");
		static string[] Ids(JsonNode list) => list.AsArray().Select(x => (string)x).ToArray();
		static JsonArray Copy(JsonNode node) => (JsonArray)JsonNode.Parse(node.ToJsonString());

		// The child a parent's lobby last opened: the lobby's other calls name only the parent.
		string SessionChild(string memberId) => (string)Data["lobbySessions"]?[memberId ?? ""];

		// The full items of a child's songs or stories, from the catalogue.
		JsonArray Items(string kind, JsonObject lists) =>
			new JsonArray(Media[kind].AsArray().Where(i => Ids(lists[kind == "songs" ? "SongList" : "StoryList"]).Contains((string)i["ItemID"]))
				.Select(i => i.DeepClone()).ToArray());

		[Endpoint("main", "lobby/GetParentDisplayListAll")]
		Reply GetParentDisplayListAll(Request r)
		{
			var lists = Lists(r["ChildID"] ?? "");
			if (Data["lobbySessions"] == null) Data["lobbySessions"] = new JsonObject();
			Data["lobbySessions"][r["MemberID"] ?? ""] = r["ChildID"];
			var bought = Ids(lists["BuyedPurchaseList"]);
			return Reply.Json(new JsonObject
			{
				["SongList"] = Items("songs", lists),
				["StoryList"] = Items("stories", lists),
				["QuizGameList"] = Copy(lists["QuizGameList"]),
				["AppList"] = Copy(Media["apps"]),
				["PurchaseList"] = new JsonArray(Media["products"].AsArray().Where(p => !bought.Contains((string)p["ProductID"])).Select(p => p.DeepClone()).ToArray()),
				["BuyedPurchaseList"] = Copy(lists["BuyedPurchaseList"]),
				["DeletedSongAndStoryList"] = Copy(lists["DeletedSongAndStoryList"]),
				["ChildPreTestList"] = Copy(lists["ChildPreTestList"]),
			});
		}

		// Buys the product for the lobby's child: its price comes off the child's star points (or coins); the reply is
		// the child's new list of that kind, or "Not Enough StartPoint".
		[Endpoint("main", "lobby/UpdateParentDisplayList")]
		Reply UpdateParentDisplayList(Request r)
		{
			var p = Params(r);
			string childId = SessionChild((string)p["MemberID"]);
			JsonObject child = Child(childId ?? "");
			var product = Media["products"].AsArray().FirstOrDefault(x => (string)x["ProductID"] == (string)p["ProductID"]);
			if (child == null || product == null) return Reply.Error(404, "no such child or product");
			var lists = Lists(childId);
			string kind = (string)product["ItemType"], listName = kind == "song" ? "SongList" : kind == "story" ? "StoryList" : "QuizGameList";
			if (!Ids(lists["BuyedPurchaseList"]).Contains((string)product["ProductID"]))
			{
				bool coins = (string)product["UCoinPrice"] != "0";
				string balance = coins ? "Ucoin" : "StarPoint";
				long price = long.Parse((string)product[coins ? "UCoinPrice" : "StartPrice"]), has = child[balance].Deserialize<long>();
				if (has < price) return new Reply { Body = Encoding.UTF8.GetBytes("Not Enough StartPoint") };
				child[balance] = has - price;
				lists["BuyedPurchaseList"].AsArray().Add((string)product["ProductID"]);
				foreach (var id in ((string)product["ItemIDList"]).Split(',').Where(id => !Ids(lists[listName]).Contains(id)))
					lists[listName].AsArray().Add(id);
			}
			return Reply.Json(kind == "game" ? Copy(lists[listName]) : Items(kind == "song" ? "songs" : "stories", lists));
		}

		[Endpoint("main", "lobby/UpdateActRecord")]
		Reply UpdateActRecord(Request r)
		{
			if (Data["actRecords"] == null) Data["actRecords"] = new JsonArray();
			Data["actRecords"].AsArray().Add(Params(r));
			return Reply.Json(new JsonObject { ["valid"] = true });
		}

		[Endpoint("main", "lobby/RemoveDeletedList")]
		Reply RemoveDeletedList(Request r)
		{
			var p = Params(r);
			string childId = SessionChild((string)p["MemberID"]);
			if (childId == null) return Reply.Error(404, "no lobby for " + p["MemberID"]);
			var lists = Lists(childId);
			var deleted = lists["DeletedSongAndStoryList"].AsArray();
			foreach (var id in deleted.Where(x => (string)x == (string)p["ItemID"]).ToArray()) deleted.Remove(id);
			return Reply.Json(new JsonObject { ["valid"] = true });
		}

		[Endpoint("main", "store")]
		Reply ChildStore(Request r) =>
			Reply.Html($"<html><body><h1>Store</h1><p>{WebUtility.HtmlEncode(r["StartMenu"] ?? "all")} for child {WebUtility.HtmlEncode(r["ChildID"])}</p></body></html>");

		[Endpoint("main", "appwebview/how_to_earn")]
		Reply HowToEarn(Request r) => Reply.Html("<html><body><p>Learn in the classroom to earn star points.</p></body></html>");

		[Endpoint("pic", "app/banner/child_index.png")]
		Reply Banner(Request r) => Png(1024, 200);

		// icon_<name>.unity3d: a bundle holding the picture <name>, for the names the catalogue lists.
		[Endpoint("cdn", "AssetBundle/Android/icon_*")]
		Reply IconBundle(Request r)
		{
			string file = Path.GetFileName(r.Path), name = Path.GetFileNameWithoutExtension(file).Substring(5);
			if (!file.EndsWith(".unity3d") || !Ids(Media["icons"]).Contains(name)) return Reply.Error(404, "no bundle " + file);
			var zip = new MemoryStream();
			using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
			using (var entry = archive.CreateEntry(name + ".png").Open())
				entry.Write(Png(96, 96).Body);
			return new Reply { ContentType = "application/octet-stream", Body = zip.ToArray() };
		}

		// A picture's header (what the engine stand-in reads of it): PNG signature and IHDR with the size.
		static Reply Png(int width, int height)
		{
			var b = new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }.ToList();
			foreach (int v in new[] { width, height }) b.AddRange(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(v)));
			b.AddRange(new byte[] { 8, 6, 0, 0, 0, 0, 0, 0, 0 });
			return new Reply { ContentType = "image/png", Body = b.ToArray() };
		}
	}
}
