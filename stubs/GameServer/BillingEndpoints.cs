// Part of the stand-in for the game's main server: the MeltaTo (China Mobile) billing log.
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		// "request <BillingIndex> <OrderId>" and "response <Result>", in the order they came.
		public readonly List<string> BillingLogs = new List<string>();

		[Endpoint("main", "log/MeltaToBillingRequest")]
		Reply MeltaToBillingRequest(Request r)
		{
			lock (BillingLogs) BillingLogs.Add("request " + r["BillingIndex"] + " " + r["OrderId"]);
			return Reply.Json(new JsonObject { ["valid"] = true });
		}

		[Endpoint("main", "log/MeltaToBillingResponse")]
		Reply MeltaToBillingResponse(Request r)
		{
			lock (BillingLogs) BillingLogs.Add("response " + r["Result"]);
			return Reply.Json(new JsonObject { ["valid"] = true });
		}
	}
}
