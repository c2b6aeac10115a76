// Stands in for the game's HTTP servers: the main server's endpoints (app2.eduapp.example and the like).
using System.Collections.Generic;
using System.Net;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
	public record ErrorLogEntry(string MemberID, string DeviceID, string ErrorLog, string ExceptionMessage, string ErrorType, string Platform);

	public partial class Server
	{
		public readonly List<ErrorLogEntry> ErrorLogs = new List<ErrorLogEntry>();

		// Valid when the posted version code reaches data versionCheck.latestVersion; else the update box's text.
		[Endpoint("main", "ajax/AppVersionCheck")]
		Reply AppVersionCheck(Request r)
		{
			var check = Data["versionCheck"];
			bool valid = long.TryParse(r["version"], out long code) && code >= check["latestVersion"].Deserialize<long>();
			return Reply.Json(new JsonObject
			{
				["valid"] = valid,
				["msg"] = valid ? "" : (string)check["msg"],
				["data"] = valid ? null : new JsonObject { ["is_enforced"] = (bool)check["is_enforced"] },
			});
		}

		[Endpoint("main", "appwebview/appUpdatePage")]
		Reply AppUpdatePage(Request r)
		{
			var check = Data["versionCheck"];
			string E(object o) => WebUtility.HtmlEncode(o?.ToString());
			return Reply.Html($"<html><body><h1>{E(check["latestName"])}</h1><p>Download version {E(check["latestName"])} " +
				$"({E(check["latestVersion"])}) for {E(r["platform"])}; installed: {E(r["display"])} ({E(r["version"])}).</p></body></html>");
		}

		[Endpoint("main", "log/WriteErrorLog")]
		Reply WriteErrorLog(Request r)
		{
			ErrorLogs.Add(new ErrorLogEntry(r["MemberID"], r["DeviceID"], r["ErrorLog"], r["ExceptionMessage"], r["ErrorType"], r["Platform"]));
			return Reply.Json(new JsonObject { ["valid"] = true });
		}
	}
}
