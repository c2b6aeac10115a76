using System;
using System.Collections.Generic;

public class LevelEarthSurfaceGeneratorSetup
{
	public int Level;

	// 0 (focus), 60 (previous level) or 300 (next level)
	public int Orientation;

	public float LevelProgress;

	public List<Action> OnFinishLoaded = new List<Action>();
}
