// Stands in for the game's HTTP servers: the quiz (pretest, questions, records, scores) and the CDN's question bundles.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		JsonObject Quiz => Data["quiz"].AsObject();
		JsonNode[] Questions => Quiz["questions"].AsArray().ToArray();

		// A session per question set handed out: its token must come back with the answers.
		JsonObject NewSession(string cid, string key, string value)
		{
			var sessions = Quiz["sessions"].AsArray();
			var s = new JsonObject { ["sid"] = sessions.Count + 1, ["token"] = "tk" + (sessions.Count + 1) + cid, ["cid"] = cid, [key] = value };
			sessions.Add(s);
			return s;
		}

		JsonObject QuestionSet(JsonObject session, JsonNode[] ques) => new JsonObject
		{
			["token"] = session["token"].DeepClone(),
			["ques"] = new JsonArray(ques.Select(q => q.DeepClone()).ToArray()),
		};

		[Endpoint("main", "appwebview/preTest")]
		Reply PreTest(Request r)
		{
			var exam = Quiz["exams"][r["examid"] ?? ""];
			if (exam == null) return Reply.Json(new JsonObject { ["status"] = 0 });
			var ids = exam["questions"].AsArray().Select(q => (string)q).ToList();
			var session = NewSession(r["cid"], "examid", r["examid"]);
			return Reply.Json(new JsonObject
			{
				["status"] = 1,
				["Games"] = exam["games"].DeepClone(),
				["question"] = QuestionSet(session, ids.Select(id => Questions.First(q => (string)q["qid"] == id)).ToArray()),
			});
		}

		Reply GameQuestions(Request r, Func<JsonNode, bool> pick)
		{
			var ques = Questions.Where(q => (string)q["gameid"] == r["gameid"] && pick(q)).ToArray();
			if (ques.Length == 0) return Reply.Json(new JsonObject { ["status"] = 0 });
			var session = NewSession(r["cid"], "gameid", r["gameid"]);
			session["knowledgeId"] = r["knowledgeId"];
			return Reply.Json(new JsonObject
			{
				["status"] = 1, ["level"] = ques[0]["level"].DeepClone(), ["sid"] = session["sid"].DeepClone(),
				["question"] = QuestionSet(session, ques),
			});
		}

		[Endpoint("main", "appapi/GetQuizByKnowledge")]
		Reply GetQuizByKnowledge(Request r) => GameQuestions(r, q => (string)q["knowledgeId"] == r["knowledgeId"]);

		// The classroom's quiz, which has no map: the game's questions outside the map's knowledges.
		[Endpoint("main", "ajax/MobileQuizData")]
		Reply MobileQuizData(Request r) => GameQuestions(r, q => q["knowledgeId"] == null);

		// Each right answer earns the child a star point.
		int Credit(string cid, JsonNode result)
		{
			int right = result.AsArray().Count(a => a["correct"].GetValue<int>() == 1);
			var child = Data["children"].AsArray().FirstOrDefault(c => c["id"].ToString() == cid);
			if (child != null) child["StarPoint"] = child["StarPoint"].GetValue<long>() + right;
			return right;
		}

		// A knowledge's record raises it in the child's map progress by the share of right answers, up to 1, where
		// it is passed; its level's progress is the mean of the level's knowledges.
		void Raise(string cid, string id, int right, int count)
		{
			var level = LevelEarth["progress"][cid]?["Levels"].AsArray().FirstOrDefault(l => l["Knowledges"].AsArray().Any(k => (string)k["id"] == id));
			if (level == null) return;
			var knowledges = level["Knowledges"].AsArray();
			var knowledge = knowledges.First(k => (string)k["id"] == id);
			double value = Math.Min(1, knowledge["value"].Deserialize<double>() + (double)right / count);
			knowledge["value"] = value;
			if (value == 1)
			{
				knowledge["status"] = "correcting";
				knowledge["tag"] = "Pass";
			}
			level["Progress"] = knowledges.Average(k => k["value"].Deserialize<double>());
		}

		[Endpoint("main", "ajax/MobileSendscore")]
		Reply MobileSendscore(Request r)
		{
			var data = JsonNode.Parse(r["data"] ?? "{}");
			var session = Quiz["sessions"].AsArray().FirstOrDefault(s => s["sid"].ToString() == r["sid"] && (string)s["cid"] == r["cid"]);
			if (session == null || (string)session["token"] != (string)data["token"])
				return Reply.Json(new JsonObject { ["status"] = 0, ["msg"] = "unknown session" });
			int right = Credit(r["cid"], data["result"]);
			Raise(r["cid"], (string)session["knowledgeId"], right, data["result"].AsArray().Count);
			Quiz["records"].AsArray().Add(new JsonObject { ["cid"] = r["cid"], ["sid"] = session["sid"].DeepClone(), ["gameid"] = r["gameid"], ["right"] = right, ["data"] = data });
			return Reply.Json(new JsonObject { ["status"] = 1 });
		}

		[Endpoint("main", "appwebview/SendScore")]
		Reply SendScore(Request r)
		{
			var data = JsonNode.Parse(r["data"] ?? "{}");
			var session = Quiz["sessions"].AsArray().FirstOrDefault(s => (string)s["token"] == r["access_token"] && (string)s["examid"] == r["examid"]);
			if (session == null) return Reply.Json(new JsonObject { ["status"] = 0, ["data"] = new JsonObject() });
			var result = data["result"].AsArray();
			int right = Credit(r["cid"], result);
			Quiz["scores"].AsArray().Add(new JsonObject { ["cid"] = r["cid"], ["examid"] = r["examid"], ["right"] = right, ["data"] = data });
			var board = result.Count == 0 ? new JsonObject()
				: new JsonObject { ["Description"] = string.Format((string)Quiz["scoreText"], right, result.Count), ["value"] = right };
			return Reply.Json(new JsonObject { ["status"] = 1, ["data"] = board });
		}

		// Bundles: an exam's or a level's question media (QuizL<level>), or a game's bundle with the entries named in the data.
		string[] BundleEntries(string name)
		{
			var media = (JsonNode q) => q["ans"].AsArray().Concat(q["wrans"].AsArray()).Concat(q["ques"].AsArray())
				.Select(n => (string)n).Append((string)q["qdsound"]).Where(n => n.Contains('.'));
			var exam = Quiz["exams"][name];
			if (exam != null)
				return exam["questions"].AsArray().SelectMany(id => media(Questions.First(q => (string)q["qid"] == (string)id))).Distinct().ToArray();
			if (name.StartsWith("QuizL"))
				return Questions.Where(q => "QuizL" + q["level"] == name).SelectMany(media).Distinct().ToArray();
			return Quiz["gameBundles"][name]?.AsArray().Select(n => (string)n).ToArray();
		}

		// A game bundle's Manifest names its assets (animation data as TextAsset, pictures as Texture2D) for the loader.
		byte[] Zip(string name, string[] entries)
		{
			var m = new MemoryStream();
			using (var zip = new ZipArchive(m, ZipArchiveMode.Create, true))
			{
				foreach (var e in entries) zip.CreateEntry(e);
				if (Quiz["gameBundles"][name] != null && entries.Length > 0)
					using (var w = new StreamWriter(zip.CreateEntry("Manifest.xml").Open()))
						w.Write("<AssetBundle>" + string.Concat(entries.Select(e => $"<Manifest><name>{Path.GetFileNameWithoutExtension(e)}</name>" +
							$"<type>UnityEngine.{(e.EndsWith(".bytes") ? "TextAsset" : "Texture2D")}, UnityEngine</type></Manifest>")) + "</AssetBundle>");
			}
			return m.ToArray();
		}

		[Endpoint("cdn", "AssetBundle/Android/*")]
		Reply Bundle(Request r)
		{
			var name = Path.GetFileName(r.Path);
			var stem = name.EndsWith(".unity3d") ? name.Substring(0, name.Length - 8) : null;
			var entries = stem == null ? null : BundleEntries(stem);
			return entries == null ? Reply.Error(404, "no bundle " + name) : new Reply { ContentType = "application/octet-stream", Body = Zip(stem, entries) };
		}

		// The CDN's versions of its bundles (the quiz's); a bundle it does not list is version 1.
		[Endpoint("cdn", "AssetBundle/Android/Version.xml")]
		Reply BundleVersions(Request r)
		{
			var names = Quiz["exams"].AsObject().Select(e => e.Key).Concat(Questions.Select(q => "QuizL" + q["level"]))
				.Concat(Quiz["gameBundles"].AsObject().Select(e => e.Key)).Distinct();
			var xml = new StringBuilder("<Version>");
			foreach (var n in names)
				xml.Append($"<Info><FileName>{n}.unity3d</FileName><Version>1</Version><MD5>{Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(string.Join(",", BundleEntries(n)))))}</MD5><CRC>0</CRC></Info>");
			return new Reply { ContentType = "text/xml; charset=utf-8", Body = Encoding.UTF8.GetBytes(xml.Append("</Version>").ToString()) };
		}
	}
}
