using UnityEngine;

// Asks each surface under this object where it stands; surfaces turned out of sight recycle themselves.
public class LevelEarthSurfaceProber : MonoBehaviour
{
	public LevelEarthSurfaceCollector Probe()
	{
		LevelEarthSurfaceCollector collector = new LevelEarthSurfaceCollector();

		foreach (var surface in GetComponentsInChildren<LevelEarthSurface>()) {
			surface.Collect(ref collector);
		}

		return collector;
	}
}
