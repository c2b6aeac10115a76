// Part of the stand-in for the Unity engine: WWW (real HTTP through Player.ServerProxy), WWWForm and Caching.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		readonly Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		volatile bool done;
		byte[] result = new byte[0];
		string err;
		AssetBundle bundle;

		public WWW(string url) : this(url, null, (Dictionary<string, string>)null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		public WWW(string url, byte[] postData) : this(url, postData, (Dictionary<string, string>)null) { }
		public WWW(string url, byte[] postData, Hashtable headers)
			: this(url, postData, headers?.Cast<DictionaryEntry>().ToDictionary(e => e.Key.ToString(), e => e.Value?.ToString())) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, headers, null) { }
		WWW(string url, byte[] postData, Dictionary<string, string> headers, string cacheFile)
		{
			this.url = url;
			var client = Client(Player.ServerProxy ?? "");
			Task.Run(() => Fetch(client, postData, headers, cacheFile));
		}
		static HttpClient Client(string proxy)
		{
			lock (clients)
			{
				if (!clients.TryGetValue(proxy, out var c))
					clients[proxy] = c = new HttpClient(new HttpClientHandler { UseProxy = proxy != "", Proxy = proxy == "" ? null : new WebProxy(proxy, true), UseCookies = false });
				return c;
			}
		}
		async Task Fetch(HttpClient client, byte[] post, Dictionary<string, string> hs, string cacheFile)
		{
			try
			{
				if (url.StartsWith("file://")) result = File.ReadAllBytes(Uri.UnescapeDataString(url.Substring(7)));
				else if (cacheFile != null && File.Exists(cacheFile)) result = File.ReadAllBytes(cacheFile);
				else
				{
					using var req = new HttpRequestMessage(post == null ? HttpMethod.Get : HttpMethod.Post, url);
					if (post != null)
					{
						req.Content = new ByteArrayContent(post);
						req.Content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/x-www-form-urlencoded");
					}
					foreach (var h in hs ?? new Dictionary<string, string>())
						if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
						{
							req.Content.Headers.Remove(h.Key);
							req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
						}
					using var res = await client.SendAsync(req, cancel.Token);
					result = await res.Content.ReadAsByteArrayAsync();
					headers["STATUS"] = $"HTTP/{res.Version} {(int)res.StatusCode} {res.ReasonPhrase}";
					foreach (var h in res.Headers.Concat(res.Content.Headers)) headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
					if (!res.IsSuccessStatusCode) err = $"{(int)res.StatusCode} {res.ReasonPhrase}";
					else if (cacheFile != null)
					{
						Directory.CreateDirectory(Path.GetDirectoryName(cacheFile));
						File.WriteAllBytes(cacheFile, result);
					}
				}
			}
			catch (Exception e) { err = e.Message; }
			done = true;
		}

		public string url { get; }
		public bool isDone => done;
		public override bool keepWaiting => !done;
		public float progress => done ? 1 : 0;
		public string error => done ? err : null;
		public byte[] bytes => done ? result : new byte[0];
		public string text => Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
		public Dictionary<string, string> responseHeaders => done ? headers : new Dictionary<string, string>();
		public Texture2D texture { get { var t = new Texture2D(); t.LoadImage(bytes); return t; } }
		public AssetBundle assetBundle
		{
			get
			{
				if (bundle == null && done && err == null)
					try { bundle = new AssetBundle(result); }
					catch (InvalidDataException) { Debug.LogError($"WWW {url}: not an asset bundle"); }
				return bundle;
			}
		}
		public void Dispose() => cancel.Cancel();

		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
		/// <summary>
		/// The encoding argument is ignored here, whereas Unity escapes with the given encoding.
		/// </summary>
		public static string EscapeURL(string s, Encoding e) => WebUtility.UrlEncode(s);
		public static string UnEscapeURL(string s) => WebUtility.UrlDecode(s);
		public static string UnEscapeURL(string s, Encoding e) => WebUtility.UrlDecode(s);
		/// <summary>
		/// The crc argument is ignored here, whereas Unity checks a nonzero crc against the
		/// downloaded bundle.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version, uint crc = 0)
		{
			var hash = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(url)));
			return new WWW(url, null, null, Path.Combine(Caching.Dir, $"{hash}_{version}"));
		}
	}

	public static class Caching
	{
		internal static string Dir => Path.Combine(Player.PersistentDataPath, "UnityCache");
		public static bool CleanCache()
		{
			if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
			return true;
		}
	}

	public class WWWForm
	{
		readonly List<(string name, byte[] data, string file, string mime)> fields = new List<(string, byte[], string, string)>();
		readonly string boundary = "StandInBoundary" + Guid.NewGuid().ToString("N");
		bool binary;
		public void AddField(string fieldName, string value) => AddField(fieldName, value, Encoding.UTF8);
		public void AddField(string fieldName, string value, Encoding e) => fields.Add((fieldName, e.GetBytes(value ?? ""), null, null));
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
		public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null)
		{
			binary = true;
			fields.Add((fieldName, contents, fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream"));
		}
		public Dictionary<string, string> headers => new Dictionary<string, string>
			{ ["Content-Type"] = binary ? "multipart/form-data; boundary=" + boundary : "application/x-www-form-urlencoded" };
		public byte[] data
		{
			get
			{
				if (!binary)
					return Encoding.ASCII.GetBytes(string.Join("&", fields.Select(f => WebUtility.UrlEncode(f.name) + "=" + WebUtility.UrlEncode(Encoding.UTF8.GetString(f.data)))));
				var m = new MemoryStream();
				void W(string s) { var b = Encoding.UTF8.GetBytes(s); m.Write(b, 0, b.Length); }
				foreach (var f in fields)
				{
					W($"--{boundary}\r\nContent-Disposition: form-data; name=\"{f.name}\"");
					W(f.file == null ? "\r\n\r\n" : $"; filename=\"{f.file}\"\r\nContent-Type: {f.mime}\r\n\r\n");
					m.Write(f.data, 0, f.data.Length);
					W("\r\n");
				}
				W($"--{boundary}--\r\n");
				return m.ToArray();
			}
		}
	}
}
