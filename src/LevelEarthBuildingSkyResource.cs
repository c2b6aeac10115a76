/*
 * Sky image resource that hides itself on Awake and registers itself into a collector slot chosen
 * from its parent's z rotation.
 */
using UnityEngine;
using CasualLib;

public class LevelEarthBuildingSkyResource : LevelEarthBuildingImageResource
{
	private int orientation
	{
		get
		{
			// Rounds the parent's z rotation to the nearest multiple of 60. For example, 298
			// becomes 298 / 60 ≈ 4.97, which rounds to 5 and gives 300.
			return Mathf.RoundToInt(transform.parent.rotation.eulerAngles.z / 60f) * 60;
		}
	}

	protected override void OnAwake()
	{
		OnHide();
	}

	protected override void OnShow()
	{
	}

	public void Collect(LevelEarthBuildingSkyCollector collector)
	{
		// 60 fills Previous, 300 fills Next and 0 fills Focus. Other angles are ignored, and a
		// later resource at the same angle replaces an earlier one.
		if (orientation == 60) {
            collector.Slots[LevelEarthBuildingSkySlot.Previous] = this;
		} else if (orientation == 300) {
			collector.Slots[LevelEarthBuildingSkySlot.Next] = this;
        } else if (orientation == 0) {
            collector.Slots[LevelEarthBuildingSkySlot.Focus] = this;
        }
	}
}
