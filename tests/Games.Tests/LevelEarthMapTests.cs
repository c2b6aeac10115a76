using System.Linq;
using CasualLib;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests
{
	public class LevelEarthMapTests : LevelEarthGame
	{
		static PointerEventData Pointer(float x, float dx) => new PointerEventData(null) { position = new Vector2(x, 300), delta = new Vector2(dx, 0) };

		[Fact]
		public void TheEarthShowsTheFocusLevelBetweenItsNeighboursAndTurnsToTheNextOnADrag()
		{
			EnterLobby("1001");
			EnterMap<LevelSelectorFormNormalStatus>(2);

			Assert.Equal(new[] { 2, 1, 3 }, new[] { 0, 60, 300 }.Select(o => Surface(o).Level));
			Assert.Equal(new[] { "SkyDesert", "Pyramid", "Cactus" }, Ids<LevelEarthBuilding>(Surface(0)));
			Assert.Equal(new[] { "SkyDesert", "Cactus" }, Ids<LevelEarthBuilding>(Surface(300)));
			var buttons = Surface(0).GetComponentsInChildren<KnowledgeCategoryButton>();
			Assert.Equal(new[] { "C201", "C202" }, buttons.Select(b => b.Id));
			Assert.Equal(new[] { false, true }, buttons.Select(b => b.GetComponentInChildren<KnowledgeCategoryButtonLockImage>().GetComponent<Image>().enabled));
			Assert.Equal("SkyDesert", earth.GetComponentInChildren<LevelSelectorBackground>().GetComponent<Image>().overrideSprite.name);

			var normal = selector.GetComponent<LevelSelectorFormNormalStatus>();
			normal.OnBeginDrag(Pointer(500, 0));
			normal.OnDrag(Pointer(470, -30));
			normal.OnEndDrag(Pointer(470, 0));
			Until<LevelSelectorFormNextAlignmentStatus>(selector);
			Until<LevelSelectorFormNormalStatus>(selector);

			Assert.Equal(3, LevelEarthSetting.FocusLevel);
			Assert.Equal(60, Mathf.RoundToInt(earth.transform.rotation.eulerAngles.z));
			Assert.Equal(new[] { 3, 2, 4 }, new[] { 0, 60, 300 }.Select(o => Surface(o).Level));
			Assert.Equal(3, observer.GetComponentsInChildren<LevelEarthSurface>().Length);
		}
	}
}
