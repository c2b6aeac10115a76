/*
 * Builds the unit-test screen with its panels, one of them inactive, and checks the lines
 * Player.Gui draws and how choosing the screen panel and its Portrait entry changes them.
 */
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	public class DevScreenTests : Game
	{
		[Fact]
		public void TheTestScreenDrawsOneToggleAPanelAndTheShownPanels()
		{
			var go = new GameObject("UnitTest", typeof(UIUnitTestMain), typeof(UIUnitTestAppFilter), typeof(UIUnitTestAssetBundle),
				typeof(UIUnitTestCamerist), typeof(UIUnitTestMediaPlayer), typeof(UIUnitTestMessageBox), typeof(UIUnitTestScreen),
				typeof(UIUnitTestWWW), typeof(UIUnitTestWebView));
			// The inactive WWW panel must be left out of the list while the other panels are
			// drawn.
			go.GetComponent<UIUnitTestWWW>().IsActive = false;

			string gui = Player.Gui();
			Assert.Equal(7, gui.Split('\n').Length);
			Assert.Contains("[UIUnitTestWebView]", gui);
			Assert.DoesNotContain("[UIUnitTestWWW]", gui);

			Assert.Contains("LandscapeLeft", Player.Gui("UIUnitTestScreen").Split('\n'));
			Player.Gui("Portrait");
			Assert.Contains("AutoRotation", Player.Gui().Split('\n'));
			Assert.True(go.GetComponent<UIUnitTestScreen>().IsShow);
			Assert.DoesNotContain("[Portrait]", Player.Gui("UIUnitTestScreen"));
		}
	}
}
