// Stands in for the game's HTTP servers (main, oauth, pic, CDN): the HTTP/1.1 listener and the dispatch.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Web;

namespace GameServer
{
	[AttributeUsage(AttributeTargets.Method)]
	public class EndpointAttribute : Attribute
	{
		public readonly string Server, Path;
		public EndpointAttribute(string server, string path) { Server = server; Path = path; }
	}

	public class Request
	{
		public string Method, Server, Path;
		public Uri Url;
		public NameValueCollection Headers = new NameValueCollection(), Query, Form;
		public string this[string name] => Form[name] ?? Query[name];
	}

	public class Reply
	{
		public int Status = 200;
		public string ContentType = "text/plain; charset=utf-8";
		public byte[] Body;
		public static Reply Json(JsonNode node) => new Reply { ContentType = "application/json; charset=utf-8", Body = Encoding.UTF8.GetBytes(node.ToJsonString()) };
		public static Reply Html(string html) => new Reply { ContentType = "text/html; charset=utf-8", Body = Encoding.UTF8.GetBytes(html) };
		public static Reply Error(int status, string text) => new Reply { Status = status, Body = Encoding.UTF8.GetBytes(text) };
	}

	public partial class Server
	{
		public static string DefaultDataFile => System.IO.Path.Combine(AppContext.BaseDirectory, "data.json");
		public int Port { get; private set; }
		public JsonObject Data { get; private set; }
		readonly Dictionary<string, Func<Request, Reply>> endpoints = new Dictionary<string, Func<Request, Reply>>(StringComparer.OrdinalIgnoreCase);
		TcpListener listener;
		readonly HashSet<TcpClient> clients = new HashSet<TcpClient>();

		Server()
		{
			foreach (var m in typeof(Server).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				foreach (var e in m.GetCustomAttributes<EndpointAttribute>())
					endpoints[e.Server + " " + e.Path] = m.CreateDelegate<Func<Request, Reply>>(this);
		}

		public static Server Start(int port, string dataFile)
		{
			var s = new Server();
			var options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip };
			s.Data = JsonNode.Parse(File.ReadAllText(dataFile ?? DefaultDataFile), null, options).AsObject();
			s.listener = new TcpListener(IPAddress.Loopback, port);
			s.listener.Start();
			s.Port = ((IPEndPoint)s.listener.LocalEndpoint).Port;
			_ = s.AcceptAll();
			return s;
		}

		public void Stop()
		{
			listener.Stop();
			lock (clients) foreach (var c in clients) c.Close();
		}

		// Host names as in src: oauth*, *pic*, cdn* or port 8001, else the main server.
		public static string PickServer(Uri url) =>
			url.Host.StartsWith("oauth") ? "oauth" : url.Host.Contains("pic") ? "pic" : url.Host.StartsWith("cdn") || url.Port == 8001 ? "cdn" : "main";

		public Reply Handle(Request r)
		{
			// a path with no endpoint of its own goes to the longest endpoint "prefix*" it starts with, if any
			string key = r.Server + " " + r.Path;
			if (!endpoints.TryGetValue(key, out var endpoint))
				endpoint = endpoints.Where(e => e.Key.EndsWith("*") && key.StartsWith(e.Key.TrimEnd('*'))).OrderByDescending(e => e.Key.Length).FirstOrDefault().Value;
			if (endpoint == null)
				return Reply.Error(404, "no endpoint " + key);
			try
			{
				lock (Data) return endpoint(r);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return Reply.Error(500, e.Message);
			}
		}

		async Task AcceptAll()
		{
			try
			{
				while (true) _ = Serve(await listener.AcceptTcpClientAsync());
			}
			catch (ObjectDisposedException) { }
			catch (SocketException) { }
		}

		// One connection: requests in absolute form (as sent to a proxy) or origin form with a Host header.
		async Task Serve(TcpClient client)
		{
			lock (clients) clients.Add(client);
			try
			{
				var stream = client.GetStream();
				var reader = new StreamReader(stream, Encoding.Latin1);
				string line;
				while ((line = await reader.ReadLineAsync()) != null)
				{
					var parts = line.Split(' ');
					if (parts.Length != 3) continue;
					var r = new Request { Method = parts[0] };
					while (!string.IsNullOrEmpty(line = await reader.ReadLineAsync()))
					{
						int colon = line.IndexOf(':');
						if (colon > 0) r.Headers.Add(line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim());
					}
					var target = parts[1];
					r.Url = target.StartsWith("/") ? new Uri("http://" + (r.Headers["Host"] ?? "localhost") + target) : new Uri(target);
					r.Server = PickServer(r.Url);
					r.Path = Uri.UnescapeDataString(r.Url.AbsolutePath).TrimStart('/');
					r.Query = HttpUtility.ParseQueryString(r.Url.Query);
					if (r.Headers["Expect"]?.ToLowerInvariant() == "100-continue")
						await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
					var body = await ReadBody(reader, r.Headers);
					// The game's WWW may drop the form's Content-Type, so every body is read as a url-encoded form.
					r.Form = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(body)));
					var reply = Handle(r);
					bool close = parts[2] == "HTTP/1.0" || r.Headers["Connection"]?.ToLowerInvariant() == "close";
					var head = $"HTTP/1.1 {reply.Status} {new HttpResponseMessage((HttpStatusCode)reply.Status).ReasonPhrase}\r\n" +
						$"Content-Type: {reply.ContentType}\r\nContent-Length: {reply.Body.Length}\r\nConnection: {(close ? "close" : "keep-alive")}\r\n\r\n";
					await stream.WriteAsync(Encoding.ASCII.GetBytes(head));
					if (r.Method != "HEAD") await stream.WriteAsync(reply.Body);
					if (close) break;
				}
			}
			catch (IOException) { }
			catch (ObjectDisposedException) { }
			finally
			{
				lock (clients) clients.Remove(client);
				client.Close();
			}
		}

		static async Task<string> ReadBody(StreamReader reader, NameValueCollection headers)
		{
			var text = new StringBuilder();
			if (headers["Transfer-Encoding"]?.ToLowerInvariant() == "chunked")
			{
				int size;
				while ((size = Convert.ToInt32((await reader.ReadLineAsync()).Split(';')[0].Trim(), 16)) > 0)
				{
					text.Append(await ReadChars(reader, size));
					await reader.ReadLineAsync();
				}
				while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
			}
			else if (int.TryParse(headers["Content-Length"], out int length))
				text.Append(await ReadChars(reader, length));
			return text.ToString();
		}

		static async Task<string> ReadChars(StreamReader reader, int count)
		{
			var buffer = new char[count];
			return new string(buffer, 0, await reader.ReadBlockAsync(buffer, 0, count));
		}
	}
}
