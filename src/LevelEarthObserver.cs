/*
 * Base for earth observers. It gives cached access to the surface and inside generators and the
 * prober on this object, the status machine in a parent and the background on a sibling.
 */
using CasualLib;
using UnityEngine;

[RequireComponent(typeof(LevelEarthInsideGenerator))]
[RequireComponent(typeof(LevelEarthSurfaceProber))]
[RequireComponent(typeof(LevelEarthSurfaceGenerator))]
public class LevelEarthObserver : GameBehaviour
{
	protected LevelEarthSurfaceGenerator surfaceGenerator
	{
		get
		{
			return cache.Fetch<LevelEarthSurfaceGenerator>("surfaceGenerator");
		}
	}

	protected LevelEarthInsideGenerator insideGenerator
	{
		get
		{
			return cache.Fetch<LevelEarthInsideGenerator>("insideGenerator");
		}
	}

	protected LevelEarthSurfaceProber prober
	{
		get
		{
			return cache.Fetch<LevelEarthSurfaceProber>("prober");
		}
	}

	protected StatusMachine machine
	{
		get
		{
			return cache.FetchParent<StatusMachine>("machine");
		}
	}

	protected LevelSelectorBackground background
	{
		get
		{
			return cache.FetchSibling<LevelSelectorBackground>("background");
		}
	}

	/// <summary>
	/// Recycles every ResourceDefine under this object, then unloads unused assets after one second
	/// so the recycle has taken effect first.
	/// </summary>
	protected void Recycle()
	{
		foreach (var i in GetComponentsInChildren<ResourceDefine>()) {
			i.Recycle();
		}
		CoroutineManager.WaitForSeconds(1f, () => {
			Resources.UnloadUnusedAssets();
		});
	}
}
