// Stands in for the game's servers: accounts — the login, register, child and parent-center pages (each lists the
// uniwebview:// messages it sends, which the host injects), the child list, balances, the daily login record and
// its reward, recharge orders and the unread-message count.
using System;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		JsonObject Parent(string uid) => Data["parents"].AsArray().FirstOrDefault(p => (string)p["uid"] == uid)?.AsObject();
		JsonObject[] ChildrenOf(string uid) => Data["children"].AsArray().Where(c => (string)c["parent"] == uid).Select(c => c.AsObject()).ToArray();
		// The parent signed in on the device: the one whose child list it last asked for (the pages name no one).
		JsonObject SignedIn => Parent((string)Data["signedIn"] ?? "");
		static Reply NotSignedIn => Reply.Error(401, "未登录");
		// The balance a member id names: a child's own; for a parent, the child its lobby last opened, else its first child.
		JsonObject Wallet(string memberId) => Child(memberId ?? "") ?? Child(SessionChild(memberId) ?? "") ?? ChildrenOf(memberId).FirstOrDefault();

		static Reply Page(string title, params string[] messages) => Reply.Html($"<html><body><h1>{WebUtility.HtmlEncode(title)}</h1>" +
			string.Concat(messages.Select(m => $"<p><a href=\"{WebUtility.HtmlEncode(m)}\">{WebUtility.HtmlEncode(m)}</a></p>")) + "</body></html>");

		static string Query(JsonObject args) => string.Join("&", args.Select(a => a.Key + "=" + Uri.EscapeDataString(
			a.Value is JsonValue v && v.TryGetValue(out string s) ? s : a.Value?.ToJsonString() ?? "")));

		// The login page of the data's first parent: its settings, the announcements, then the signed-in identity.
		[Endpoint("main", "appwebview/start")]
		Reply LoginPage(Request r)
		{
			var parent = Data["parents"][0].AsObject();
			return Page("登录",
				"uniwebview://OnReceiveParentSettingNotify?" + Query(parent["settings"].AsObject()),
				"uniwebview://OnReceiveAnnouncementNotify?Content=" + Uri.EscapeDataString(Data["announcements"].ToJsonString()),
				"uniwebview://OnReceiveLoginSuccessNotify?" + Identity(parent));
		}

		string Identity(JsonObject parent) =>
			$"uid={parent["uid"]}&AccessToken={parent["AccessToken"]}&ParentPass={parent["ParentPass"]}&IsInTrial={parent["IsInTrial"]}" +
			$"&ServerTime={DateTimeOffset.Now.ToUnixTimeSeconds()}&FirstBinding=0";

		// Registering binds the signed-in parent's account: its trial ends.
		[Endpoint("main", "appwebview/bindaccount")]
		Reply RegisterPage(Request r)
		{
			var parent = SignedIn;
			if (parent == null) return NotSignedIn;
			parent["IsInTrial"] = "0";
			return Page("注册", "uniwebview://OnReceiveLoginSuccessNotify?" + Identity(parent));
		}

		[Endpoint("main", "appwebview/buychild")]
		Reply AddChildPage(Request r) => Page("新增小孩", "uniwebview://OnReceiveAddChildNotify");

		[Endpoint("main", "appwebview/setchildinfo")]
		Reply ModifyChildPage(Request r) => Page("设定小孩 " + r["childid"]);

		// For each recharge the data offers (billing index: star points), a new unpaid order of the parent to pay.
		string[] Payments(JsonObject parent) => Data["recharges"].AsObject().Select(recharge =>
		{
			var orders = Data["orders"].AsObject();
			string id = Enumerable.Range(1001, orders.Count + 1).Select(n => "R" + n).First(n => !orders.ContainsKey(n));
			orders[id] = new JsonObject { ["uid"] = parent["uid"].DeepClone(), ["StarPoint"] = recharge.Value.DeepClone(), ["paid"] = false };
			return "uniwebview://OnReceiveCMBillingNotify?BillingIndex=" + recharge.Key + "&OrderId=" + id;
		}).ToArray();

		[Endpoint("main", "appwebview/menu")]
		Reply ParentCenterPage(Request r) => SignedIn is JsonObject parent ? Page("家长中心", ["uniwebview://refresh",
			"uniwebview://OnReceiveUpdateUnreadMessageNotify?Count=" + parent["unreadMessages"], "uniwebview://OnReceiveChildPhotoChangeNotify",
			..Payments(parent), "uniwebview://OnReceiveLogoutSuccessNotify", "uniwebview://OnReceiveQuitNotify"]) : NotSignedIn;

		[Endpoint("main", "appwebview/starpoints_buy")]
		Reply RechargePage(Request r) => SignedIn is JsonObject parent
			? Page("充值", [..Payments(parent), "uniwebview://OnReceiveVIPNotify?ShowStarAction=1"]) : NotSignedIn;

		[Endpoint("main", "appwebview/home")]
		Reply ChildList(Request r)
		{
			Data["signedIn"] = r["uid"];
			return Reply.Json(new JsonObject
			{
				["childList"] = new JsonArray(ChildrenOf(r["uid"]).Select(c => (JsonNode)new JsonObject
				{
					["id"] = (string)c["id"], ["nickname"] = (string)c["nickname"], ["photo"] = (string)c["photo"],
					["sex"] = c["sex"]?.DeepClone(), ["state"] = c["state"]?.DeepClone(),
				}).ToArray()),
			});
		}

		[Endpoint("main", "lobby/GetStarPoint")]
		Reply GetStarPoint(Request r)
		{
			var wallet = Wallet(r["MemberID"]);
			if (wallet == null) return Reply.Error(404, "no such member");
			return Reply.Json(new JsonObject { ["StarPoint"] = wallet["StarPoint"].Deserialize<long>(), ["Ucoin"] = wallet["Ucoin"].Deserialize<long>() });
		}

		// Consecutive login days (1..the length of data loginRewards, then again from 1); the first login of a day earns
		// that day's stars.
		[Endpoint("main", "lobby/UpdateLoginRecord")]
		Reply UpdateLoginRecord(Request r)
		{
			string uid = (string)Params(r)["MemberID"];
			if (Parent(uid ?? "") == null) return Reply.Error(404, "no such member");
			var records = (Data["loginRecords"] ??= new JsonObject()).AsObject();
			long today = DateTime.Now.Date.Ticks / TimeSpan.TicksPerDay;
			var record = records[uid]?.AsObject();
			long last = record?["day"].Deserialize<long>() ?? 0, count = record?["count"].Deserialize<long>() ?? 0;
			if (last != today)
			{
				var rewards = Data["loginRewards"].AsArray();
				count = last == today - 1 ? count % rewards.Count + 1 : 1;
				records[uid] = new JsonObject { ["day"] = today, ["count"] = count };
				var wallet = Wallet(uid);
				if (wallet != null) wallet["StarPoint"] = wallet["StarPoint"].Deserialize<long>() + rewards[(int)count - 1].Deserialize<long>();
			}
			return Reply.Json(new JsonObject { ["ReturnDay"] = count, ["ServerDay"] = DateTime.Now.DayOfYear });
		}

		// A recharge order: credited to the parent's balance once it is paid (the billing stand-in never pays).
		[Endpoint("main", "appbilling/query")]
		Reply BillingQuery(Request r)
		{
			string id = r["orderId"];
			var order = Data["orders"]?[id ?? ""]?.AsObject();
			if (order == null) return Reply.Html("查无此订单：" + id);
			if (!order["paid"].Deserialize<bool>()) return Reply.Html("订单 " + id + " 尚未付款");
			if (order["credited"]?.Deserialize<bool>() == true) return Reply.Html("订单 " + id + " 已到账");
			var wallet = Wallet((string)order["uid"]);
			wallet["StarPoint"] = wallet["StarPoint"].Deserialize<long>() + order["StarPoint"].Deserialize<long>();
			order["credited"] = true;
			return Reply.Html("充值成功：" + order["StarPoint"] + " 星星");
		}

		[Endpoint("main", "appapi/GetUnreadMessageCount")]
		Reply UnreadMessageCount(Request r)
		{
			var parent = Parent(r["memberid"] ?? "");
			return Reply.Json(new JsonObject
			{
				["valid"] = parent != null,
				["data"] = new JsonObject { ["Count"] = parent?["unreadMessages"].Deserialize<long>() ?? 0 },
			});
		}
	}
}
