/*
 * Builds a new collector by letting every sky resource under this object register itself according
 * to its orientation.
 */
using UnityEngine;

public class LevelEarthBuildingSkyProber : MonoBehaviour
{
	public LevelEarthBuildingSkyCollector Probe()
	{
		LevelEarthBuildingSkyCollector collector = new LevelEarthBuildingSkyCollector();

		foreach (var resource in GetComponentsInChildren<LevelEarthBuildingSkyResource>()) {
			resource.Collect(collector);
		}

		return collector;
	}
}
