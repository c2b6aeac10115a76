/*
 * Runs a chain of UI flows when enabled. One frame after enable the welcome flow executes, and
 * each flow's OnNextFlow starts the next one: welcome, then unlock-category, then level-up, then
 * mission. The mission flow's OnNextFlow moves the form to the normal generate status, while its
 * OnMissionFlow moves it to the preview status instead. The wiring sits in OnAwake, not in the
 * enable handler. Enable also probes the surface into collector, which disable clears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CasualLib;

[RequireComponent(typeof(UIMissionFlow))]
[RequireComponent(typeof(UILevelUpFlow))]
[RequireComponent(typeof(UIUnlockKnowledgeCategoryFlow))]
[RequireComponent(typeof(UIWellcomeFlow))]
public class LevelSelectorFormPortalStatus : FormStatus<LevelSelectorFormPortalStatus>
{
	private LevelEarthSurfaceProber prober {get{return cache.FetchScene<LevelEarthSurfaceProber>("probe");}}
	private UIMissionFlow missionFlow { get { return cache.Fetch<UIMissionFlow>("missionFlow"); } }
	private UILevelUpFlow levelUpFlow { get { return cache.Fetch<UILevelUpFlow>("levelUpFlow"); } }
	private UIUnlockKnowledgeCategoryFlow unlockKnowledgeCategoryFlow { get { return cache.Fetch<UIUnlockKnowledgeCategoryFlow>("unlockKnowledgeCategoryFlow"); } }
	private UIWellcomeFlow wellcomeFlow { get { return cache.Fetch<UIWellcomeFlow>("UIWellcomeFlow"); } }
	private LevelEarthSurfaceCollector collector;

	protected override void OnAwake()
	{
		wellcomeFlow.OnNextFlow += ()=>
		{
			unlockKnowledgeCategoryFlow.Execute();
		};

		unlockKnowledgeCategoryFlow.OnNextFlow += ()=>
		{
			levelUpFlow.Execute();
		};

		levelUpFlow.OnNextFlow += ()=>
		{
			missionFlow.Execute();
		};
		
		missionFlow.OnNextFlow += ()=>
		{
			machine.Change<LevelSelectorFormNormalGenerateStatus>();
		};

		missionFlow.OnMissionFlow += () =>
		{
			machine.Change<LevelSelectorFormPreviewStatus>();
		};
	}

	protected override void OnEnableHandle()
	{
		collector = prober.Probe();

		StartCoroutine(StartUIFlow());
	}

	protected override void OnDisableHandle()
	{
		collector = null;
	}

	IEnumerator StartUIFlow()
	{
		// Defers the welcome flow to the next frame, after OnEnableHandle has returned.
		yield return null;
		
		wellcomeFlow.Execute();
	}
}
