/*
 * Checks the MeltaToBilling order flow against the demo server's billing log, and the cameras set
 * by UIViewport and UIFitCamera.
 */
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	public class BillingAndLayoutTests : Game
	{
		[Fact]
		public void MeltaToBillingLogsTheOrderAndTheUnpaidAnswerFails()
		{
			MainServer.SetDemo();
			var billing = new GameObject("MeltaToBilling").AddComponent<MeltaToBilling>();
			billing.BillingIndex = "006";
			billing.OrderId = "A17";
			bool failed = false, paid = false;
			billing.OnFail += () => failed = true;
			billing.OnSuccess += order => paid = true;

			// The failure must already be reported when DoBilling returns, while the request and
			// response log lines may arrive later and are polled.
			billing.DoBilling();

			Assert.True(failed && !paid);
			Assert.True(Player.RunUntil(() => Server.BillingLogs.Count == 2, 20));
			Assert.Contains("request 006 A17", Server.BillingLogs);
			Assert.Contains("response 006|2", Server.BillingLogs);
		}

		[Fact]
		public void TheViewportFollowsItsMarkersAndANarrowScreenWidensTheCamera()
		{
			var source = new GameObject("UICamera").AddComponent<Camera>();
			var view = new GameObject("Viewport", typeof(Camera));
			var viewport = view.AddComponent<UIViewport>();
			viewport.sourceCamera = source;
			viewport.topLeft = new GameObject("TopLeft").transform;
			viewport.topLeft.position = new Vector3(-1, 0.5f, 0);
			viewport.bottomRight = new GameObject("BottomRight").transform;
			viewport.bottomRight.position = new Vector3(1, -0.5f, 0);

			Player.RunFrames(2);

			// The expected orthographic size of 0.5 is half the markers' vertical span, from y 0.5
			// down to -0.5.
			Assert.Equal(new Rect(0.1875f, 0.25f, 0.625f, 0.5f), view.GetComponent<Camera>().rect);
			Assert.Equal(0.5f, view.GetComponent<Camera>().orthographicSize);
			// The viewport is turned off before the resize, leaving the 1024×768 check to
			// UIFitCamera alone.
			viewport.enabled = false;
			Player.SetScreen(1024, 768);
			var fit = new GameObject("Fit", typeof(Camera), typeof(UIFitCamera));
			Player.RunFrames(1);
			Assert.Equal(1.3f, fit.GetComponent<Camera>().orthographicSize);
		}
	}
}
