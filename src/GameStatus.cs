/*
 * Generic base for game-wide statuses. Its Target list holds every UIRootCanvas object in the
 * scene, found on first read and reused until a new level loads.
 */
using UnityEngine;
using CasualLib;
using System.Collections.Generic;

public class GameStatus<TDerived> : Status<TDerived> where TDerived : GameStatus<TDerived>
{
	private List<GameObject> targetCache;

	protected override List<GameObject> Target
	{
		get
		{
			if(targetCache == null)
			{
				targetCache = new List<GameObject>();
				var roots = FindObjectsOfType<UIRootCanvas>();
				foreach(var root in roots)
				{
					targetCache.Add(root.gameObject);
				}
			}

			return targetCache;
		}
	}

	void OnLevelWasLoaded()
	{
		// Clearing the list makes the next Target read search the newly loaded scene again.
		targetCache = null;
	}
}
