/*
 * Idle level-selector state where the player drags to spin levelEarth. Each pointer move becomes a
 * signed angle about z, applied only while the running total is within 45 degrees. The background
 * gets the horizontal drag distance and a progress equal to the total angle over 60. On release, a
 * leftward drag heads to the next level and a rightward drag to the previous one, through the
 * alignment status that finishes the turn. If the level limit blocks the move, the background is
 * set to return and the opposite alignment turns the earth back. Outside drags, a timer plays a
 * waiting sound every 15 seconds.
 */
using UnityEngine;
using CasualLib;
using UnityEngine.EventSystems;

public class LevelSelectorFormNormalStatus : FormStatus<LevelSelectorFormNormalStatus>, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	private Vector2 beginPosition = Vector2.zero;

	protected LevelEarth levelEarth {get{return cache.FetchChild<LevelEarth>("levelEarth");}}
	protected LevelSelectorBackground background {get{return cache.FetchChild<LevelSelectorBackground>("background");}}

	private float sumAngle = 0f;

	private float maxExecuteTime = 15f;
	private float executingTime = 0f;

	private void Update()
	{
		if(executingTime <= maxExecuteTime)
		{
			executingTime += Time.deltaTime;
		}
		else
		{
			MusicResource.PlayLevelEarthWaitSound();

			executingTime = 0f;
		}
	}

	protected override void OnDisableHandle()
	{
		executingTime = 0f;
	}

	public void OnDrag(PointerEventData data)
	{
		var p = Vector3.zero;

		RectTransformUtility.ScreenPointToWorldPointInRectangle(this.transform as RectTransform, data.position, null, out p);

		var beginDirection = p - levelEarth.transform.position;

		var endDirection = p - (Vector3)data.delta - levelEarth.transform.position;

		var a = Vector3.Angle(beginDirection, endDirection);

		if(data.delta.x > 0)
		{
			a = -a;
		}

		var targetRotation = levelEarth.transform.rotation * Quaternion.AngleAxis(a, Vector3.forward);
		
		// The check runs before adding, so the total can overshoot. For example, at 44 degrees a 5
		// degree step is still applied, sumAngle becomes 49, and further moves no longer rotate.
		if(Mathf.Abs(sumAngle) <= 45f)
		{
			levelEarth.transform.rotation = targetRotation;
			
			sumAngle += a;
		}
		
		background.SetTarget(data.position.x - beginPosition.x);
		
		background.SetProgress(Mathf.Abs(sumAngle) / 60f);
	}

	public void OnBeginDrag(PointerEventData data)
	{
		beginPosition = data.position;
		sumAngle = 0f;

		background.SetSource(LevelEarthBuildingSkySlot.Focus);
	}
	
	public void OnEndDrag(PointerEventData data)
	{
		// Positive when the pointer ended to the left of where it began.
		var a = beginPosition.x - data.position.x;
		
		if(a > 0)
		{
			if(isAllowToNextLevel())
			{
				background.SetTarget(LevelEarthBuildingSkySlot.Next);

				machine.Change<LevelSelectorFormNextAlignmentStatus>();
			}
			else
			{
				background.SetSource(LevelEarthBuildingSkySlot.Next);
				
				background.SetTarget(LevelEarthBuildingSkySlot.Focus);

				background.SetProgress(1f-Mathf.Abs(sumAngle)/60);

				machine.Change<LevelSelectorFormPreviousAlignmentStatus>();
			}
		}
		else
		{
			if(isAllowToPreviousLevel())
			{
				background.SetTarget(LevelEarthBuildingSkySlot.Previous);

				machine.Change<LevelSelectorFormPreviousAlignmentStatus>();
			}
			else
			{
				background.SetSource(LevelEarthBuildingSkySlot.Previous);

				background.SetTarget(LevelEarthBuildingSkySlot.Focus);

				background.SetProgress(1f-Mathf.Abs(sumAngle)/60);

				machine.Change<LevelSelectorFormNextAlignmentStatus>();
			}
		}
		
		beginPosition = Vector2.zero;
		sumAngle = 0f;
	}

	private bool isAllowToNextLevel()
	{
		// Together these limit the focus to levels 1 to 9: next is allowed only below 9 and
		// previous only above 1.
		return LevelEarthSetting.FocusLevel < 9;
	}

	private bool isAllowToPreviousLevel()
	{
		return LevelEarthSetting.FocusLevel > 1;
	}
} 
