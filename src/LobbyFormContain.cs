/*
 * Scales this object and sets the grid's top padding from the screen's height-to-width ratio. It
 * does this once at start, and every frame in the editor so that window changes show.
 */
using CasualLib;
using UnityEngine;
using UnityEngine.UI;
using System;

public class LobbyFormContain : GameBehaviour
{
	private GridLayoutGroup group { get { return cache.Fetch<GridLayoutGroup>("group"); } }

	void Start()
	{
		AdjustScale();

		AdjustPosition();
	}
	
	void Update()
	{
		if (Application.isEditor)
		{
			AdjustScale();
			
			AdjustPosition();
		}
	}

	void AdjustScale()
	{
		float s1 = 0.75f;
		float s2 = 0.5625f;
		
		// A linear map: a ratio of 0.75 gives a scale of 0.9, and a ratio of 0.5625 gives 0.8.
		float k = 0.1f / (s1 - s2);
		float b = 0.9f - k * s1;
		
		float x = (float) Screen.height / (float)Screen.width;

		float ratio = k * x + b;

		transform.localScale = new Vector3(ratio, ratio, 1);
	}

	void AdjustPosition()
	{
		float s1 = 0.75f;
		float s2 = 0.5625f;

		// A ratio of 0.75 gives a top padding of 0, and a ratio of 0.5625 gives 50.
		float k = -50/ (s1 - s2);
		float b =- k * s1;

		float x = (float) Screen.height / (float)Screen.width;

		float offset = k * x + b;
		
		group.padding.top = Convert.ToInt32(offset);
	}
}
