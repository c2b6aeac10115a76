/*
 * Plays the child Animation's default clip from its start, stopping all others. The
 * OnAnimationFinished coroutine replays it after one frame, a delay that subclasses may change.
 */
using UnityEngine;
using CasualLib;
using System.Collections;

public class LevelEarthBuildingAnimationPlayer : GameBehaviour
{
	protected Animation resource {get{return cache.FetchChild<Animation>("animation");}}

	public void Play()
	{
		resource.Play(resource.clip.name, PlayMode.StopAll);
	}
	public void Stop()
	{
		resource.Stop();
	}

	protected virtual IEnumerator OnAnimationFinished()
	{
		yield return null;
		resource.Play(resource.clip.name, PlayMode.StopAll);
	}
}
