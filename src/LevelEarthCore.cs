/*
 * Component whose Start and Update are empty, so it adds no runtime behaviour.
 */
using UnityEngine;

public class LevelEarthCore : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
