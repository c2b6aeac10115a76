/*
 * Same looping player, but it waits a random 6 to 10 seconds before replaying the clip.
 */
using CasualLib;
using System.Collections;
using UnityEngine;


public class LevelEarthBuildingAnimationRandomPlayer : LevelEarthBuildingAnimationPlayer
{
	protected override IEnumerator OnAnimationFinished()
	{
		yield return new WaitForSeconds(Random.Range(6.0f, 10.0f));

		resource.Play(resource.clip.name, PlayMode.StopAll);
	}
}
