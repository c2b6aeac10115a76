/*
 * Exercises the CHttp request classes against the demo server: the HttpWebRequest post, the WWW
 * and loader paths and their cookies, the raw head of a GET, a timeout against a server that never
 * answers, and the browser path outside a browser. Request<T> posts with the version field and
 * waits for the imp passed to the callback. The constructor clears cookies and routes WebRequest
 * through Player.ServerProxy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using WebProtocol;
using Xunit;

namespace Games.Tests
{
	public class CHttpTests : Game
	{
		static readonly Dictionary<string, string> Version = new Dictionary<string, string> { { "version", "9" } };

		public CHttpTests()
		{
			MainServer.SetDemo();
			CWebCommon.ClearCookies();
			WebRequest.DefaultWebProxy = new WebProxy(Player.ServerProxy);
		}

		CHttpImp Request<T>(string url, bool async) where T : CHttpImp, new()
		{
			CHttpImp done = null;
			CHttp.Request<T>(url, Version, "POST", "Games", async, imp => done = imp, null);
			Assert.True(Player.RunUntil(() => done != null, 20));
			return done;
		}

		[Fact]
		public void HttpWebRequestPostsTheFormAndReadsTheReply()
		{
			var imp = Request<CHttpImp_HttpWebRequest>(MainServer.Url + "ajax/AppVersionCheck", false);
			Assert.Equal("OK", imp.statusCode);
			Assert.Contains("\"valid\":true", imp.respText);
		}

		[Fact]
		public void WwwAndTheLoaderSendTheHostsCookiesOnly()
		{
			var cookies = new CookieCollection { new Cookie("sid", "42") };
			CWebCommon.SetCookies(MainServer.Url, cookies);

			var www = Request<CHttpImp_WWW>(MainServer.Url + "ajax/AppVersionCheck", true);
			Assert.Equal("sid=42", www.headers["Cookie"]);
			Assert.Contains("\"valid\":true", www.respText);
			var loader = Request<CHttpImpWwwLoader>(MainServer.Url + "ajax/AppVersionCheck", true);
			Assert.Equal("sid=42", loader.headers["Cookie"]);
			Assert.Contains("\"valid\":true", loader.respText);
			// Cookies were stored for MainServer.Url only, so a request to another host carries
			// none.
			Assert.False(Request<CHttpImp_WWW>("http://cdn.example/Version.xml", true).headers.ContainsKey("Cookie"));
		}

		[Fact]
		public void WwwSendsTheCookiesAndDataOfAGet()
		{
			CWebCommon.SetCookies(MainServer.Url, new CookieCollection { new Cookie("sid", "42") });
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			// The listener takes the place of the proxy, and a proxied request line names the
			// absolute URL. A GET puts the version field into the query, hence ?version=9.
			Player.ServerProxy = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;

			CHttp.Request<CHttpImp_WWW>(MainServer.Url + "ajax/AppVersionCheck", Version, "GET", "Games", true, null, null);

			using var client = listener.AcceptTcpClient();
			var reader = new StreamReader(client.GetStream());
			string head = "";
			// Lines are read up to the blank line that ends the HTTP head; the listener never
			// answers.
			for (string line; (line = reader.ReadLine()) != ""; ) head += line + "\n";
			Assert.StartsWith("GET " + MainServer.Url + "ajax/AppVersionCheck?version=9 ", head);
			Assert.Contains("Cookie: sid=42\n", head);
			listener.Stop();
		}

		[Fact]
		public void ASilentServerIsAbortedAtTheTimeout()
		{
			// The listener is started but never accepts, so connections wait in its backlog and no
			// reply comes. The 500 ms timeout must end the request between 0.4 and 5 seconds after
			// start.
			var silent = new TcpListener(IPAddress.Loopback, 0);
			silent.Start();
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port);
			var imp = new CHttpImp_HttpWebRequest { url = MainServer.Url + "ajax/AppVersionCheck", timeout = 500 };
			CHttpImp done = null;
			imp.callback = i => done = i;
			var start = DateTime.Now;

			imp.DoRequest();

			Assert.True(Player.RunUntil(() => done != null, 10));
			Assert.NotEqual("", done.error);
			Assert.InRange((DateTime.Now - start).TotalSeconds, 0.4, 5);
			silent.Stop();
		}

		[Fact]
		public void TheBrowserRequestAnswersAtOnceOutsideABrowser()
		{
			var imp = Request<CHttpImp_Browser>(MainServer.Url, true);
			Assert.StartsWith("Request failed", imp.error);
		}
	}
}
