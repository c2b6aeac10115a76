/*
 * Checks the WebLoader text loader against the fake demo server: a request that fails has its
 * error log uploaded, and a reply kept in the memory cache is served again after the server has
 * stopped.
 */
using CasualLib;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	public class WebLoaderTests : Game
	{
		/// <summary>
		/// Each loader posts version 9 to the demo server's URL plus the path, and the memory cache
		/// is on only when cached is true.
		/// </summary>
		WwwTextLoader Load(string path, bool cached)
		{
			MainServer.SetDemo();
			var loader = WebLoader<WwwTextLoader, string, WebLoaderPoolProxy>.Create();
			loader.Setup.BaseUrl = MainServer.Url + path;
			loader.Setup.Post.Add("version", "9");
			loader.Setup.IsUsedMemoryCache = cached;
			loader.Ready();
			return loader;
		}

		[Fact]
		public void AFailedRequestUploadsItsErrorLog()
		{
			Load("ajax/NoSuchPage", false);

			Assert.True(Player.RunUntil(() => Server.ErrorLogs.Count > 0, 20));
			Assert.Contains("404", Server.ErrorLogs[0].ExceptionMessage);
			// The uploaded log carries the 404 and a platform starting with Android_.
			Assert.StartsWith("Android_", Server.ErrorLogs[0].Platform);
		}

		[Fact]
		public void ACachedReplyIsServedAgainWithoutTheServer()
		{
			string first = null, second = null;
			Load("ajax/AppVersionCheck", true).OnLoadedFinish += text => first = text;
			Assert.True(Player.RunUntil(() => first != null, 20));
			// With the server stopped, the second load can only get its text from the memory
			// cache.
			Server.Stop();

			Load("ajax/AppVersionCheck", true).OnLoadedFinish += text => second = text;

			Assert.True(Player.RunUntil(() => second != null, 5));
			Assert.Equal(first, second);
		}
	}
}
