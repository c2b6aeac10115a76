/*
 * Rotates levelEarth by 60 degrees from its current z angle, at 50 degrees per second, and reports
 * progress from 0 to 1 to the background each frame. When the angle passes the target, it snaps to
 * the exact target and switches the form to the portal status. Disable clears the timer so the
 * next enable starts fresh.
 */
using UnityEngine;
using CasualLib;

public class LevelSelectorFormLevelUpStatus : FormStatus<LevelSelectorFormLevelUpStatus>
{
	protected LevelEarth levelEarth {get{return cache.FetchChild<LevelEarth>("levelEarth");}}
	protected LevelSelectorBackground background {get{return cache.FetchChild<LevelSelectorBackground>("background");}}
	
	private float executingTime = 0;
	private float target;
	private float source;
	private float begin;
	private float speed = 50;

	protected override void OnEnableHandle()
	{
		source = levelEarth.transform.rotation.eulerAngles.z;
		target = source + 60f;
		
		begin = source;
	}

	protected override void OnDisableHandle()
	{
		target = 0f;
		source = 0f;
		
		executingTime = 0f;
	}

	private void Update()
	{
		float angle = executingTime * speed + source;
		
		// Example: a source of 120 gives a target of 180. After 0.6 s the angle is 150 and
		// progress is 0.5; after about 1.2 s the else branch runs.
		if(angle <= target)
		{
			levelEarth.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);
			
			executingTime += Time.deltaTime;
			
			background.SetProgress((angle - begin) / (target - begin));
		}
		else
		{
			levelEarth.transform.localRotation = Quaternion.AngleAxis(target, Vector3.forward);
			
			machine.Change<LevelSelectorFormPortalStatus>();
		}
	}
} 
