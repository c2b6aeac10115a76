/*
 * Starts and stops the particle system on this object through Unity's particleSystem property.
 */
using UnityEngine;

public class LevelEarthChangeEffect : MonoBehaviour
{
	public void Play()
	{
		particleSystem.Play();
	}

	public void Stop()
	{
		particleSystem.Stop();
	}
}
