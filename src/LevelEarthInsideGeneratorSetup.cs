using System;
using System.Collections.Generic;
using CasualLib;

/// <summary>
/// Carries callbacks to run once the inside panel's buttons are loaded. Type is looked up on every
/// read from the focus level.
/// </summary>
public class LevelEarthInsideGeneratorSetup
{
    public List<Action> OnFinishLoaded = new List<Action>();

	public LevelEarthCategory Type
	{
		get
		{
			return LevelEarthCategoryTable.Find(LevelEarthSetting.FocusLevel);
		}
	}
}
