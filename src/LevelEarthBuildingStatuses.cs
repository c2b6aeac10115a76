/*
 * Three building states: normal adds no behaviour, while move-away and move-in call the matching
 * resource method on every Update while the status component is enabled.
 */
using UnityEngine;
using CasualLib;

public class LevelEarthBuildingNormalStatus : LevelEarthBuildingStatus<LevelEarthBuildingNormalStatus>
{
}

public class LevelEarthBuildingMoveAwayStatus : LevelEarthBuildingStatus<LevelEarthBuildingMoveAwayStatus>
{
	private void Update()
	{
		resource.MoveAway();
	}
}

public class LevelEarthBuildingMoveInStatus : LevelEarthBuildingStatus<LevelEarthBuildingMoveInStatus>
{
	private void Update()
	{
		resource.MoveIn();
	}
}
