using System.Collections.Generic;

// What a probe of the surfaces finds: their orientations and the level at 0°, which stays the
// focus level of the settings when no surface is there.
public class LevelEarthSurfaceCollector
{
	public List<int> Slots = new List<int>();

	public int FocusLevel = LevelEarthSetting.FocusLevel;
}
