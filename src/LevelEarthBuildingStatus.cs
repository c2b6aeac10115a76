/*
 * Generic base for building states. It reads the building and its resource from the shared cache
 * and targets the building's game object, building that one-item target list lazily on first use.
 */
using UnityEngine;
using CasualLib;
using System.Collections.Generic;

public class LevelEarthBuildingStatus<TDerived> : Status<TDerived> where TDerived : LevelEarthBuildingStatus<TDerived>
{
	private List<GameObject> targetCache;

	protected LevelEarthBuilding building
	{
		get
		{
			return cache.Fetch<LevelEarthBuilding>("building");
		}
	}

	protected LevelEarthBuildingResource resource
	{
		get
		{
			return cache.Fetch<LevelEarthBuildingResource>("resource");
		}
	}

	protected override List<GameObject> Target
	{
		get
		{
			if (targetCache == null) {
				targetCache = new List<GameObject>(new GameObject[] { building.gameObject });
			}

			return targetCache;
		}
	}
}
