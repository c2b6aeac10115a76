/*
 * Rebuilds a surface preview in place. Setting Level or Progress immediately destroys all children
 * and regenerates the surface with orientation 0 for that level and progress.
 */
using UnityEngine;

[RequireComponent(typeof(LevelEarthSurfaceGenerator))]
public class LevelEarthImporter : MonoBehaviour
{
	private LevelEarthSurfaceGenerator generatorCache;

	private int levelCache;

	public int Level
	{
		get
		{
			return levelCache;
		}
		set
		{
			levelCache = value;
			Import();
		}
	}

	private float progressCache;

	public float Progress
	{
		get
		{
			return progressCache;
		}
		set
		{
			progressCache = value;
			Import();
		}
	}

	private LevelEarthSurfaceGenerator generator
	{
		get
		{
			if (generatorCache == null) {
				generatorCache = GetComponent<LevelEarthSurfaceGenerator>();
			}
			return generatorCache;
		}
	}
	
	public void Import()
	{
		// Loops from the last child down, because DestroyImmediate removes each child at once and
		// the lower indices stay valid.
		for (int i = transform.childCount - 1; i >= 0; i--) {
			DestroyImmediate(transform.GetChild(i).gameObject);
		}

		LevelEarthSurfaceGeneratorSetup setup = new LevelEarthSurfaceGeneratorSetup();
		setup.Level = Level;
		setup.Orientation = 0;
		setup.LevelProgress = Progress;

		generator.Generate(setup);
	}
}
