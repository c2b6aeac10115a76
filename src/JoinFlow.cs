/*
 * Each frame checks every listed Flow. Once all are complete it raises OnJoin and destroys its
 * GameObject, so an empty list fires on the first Update.
 */
using System;
using System.Collections.Generic;
using CasualLib;
using UnityEngine;

public class JoinFlow : MonoBehaviour  {

	public List<Flow> Flows = new List<Flow>();

	public event Action OnJoin;

	void Update () {
		DetermineComplete();
	}

	void DetermineComplete()
	{
		foreach (var flow in Flows)
			if(!flow.IsComplete)
				return;

		if(OnJoin != null)
			OnJoin();

		GameObject.Destroy(gameObject);
	}
}
