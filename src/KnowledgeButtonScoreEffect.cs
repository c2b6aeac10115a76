using System;
using CasualLib;
using UnityEngine;

// The pooled star effect over a knowledge button whose progress rose: OnFinished is raised once its
// particles die out.
[RequireComponent(typeof(ParticleSystem))]
public class KnowledgeButtonScoreEffect : ResourceDefine
{
	private bool isPlaying;

	public event Action OnFinished;

	public override string Id { get { return gameObject.name.Replace("(Clone)", string.Empty); } }

	protected override void OnInitial()
	{
		particleSystem.Play();
		isPlaying = true;
	}

	void Update()
	{
		if (isPlaying && !particleSystem.IsAlive()) {
			isPlaying = false;
			if (OnFinished != null) {
				OnFinished();
			}
		}
	}
}
