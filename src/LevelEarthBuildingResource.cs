/*
 * Abstract base for a building's visible part, which animates the building's entry and exit
 * according to its setup's Action. With Move, each call to MoveIn or MoveAway turns Setup.Angle by
 * 27 degrees per second: MoveIn turns it back toward OriginalAngle, and MoveAway turns it further
 * from zero. With Fade, these calls go to the subclass fade hooks instead. Initial and Recycle run
 * a subclass hook before the show or hide hook.
 */
using UnityEngine;
using CasualLib;

public abstract class LevelEarthBuildingResource : GameBehaviour
{
	public abstract string Id { get; }

	public abstract Color Color { get; set; }

	protected LevelEarthBuilding building
	{
		get
		{
			return cache.Fetch<LevelEarthBuilding>("building");
		}
	}

	protected virtual void OnHide()
	{
	}

	protected virtual void OnShow()
	{
	}

	public void MoveIn()
	{
		switch (building.Setup.Action) {
		case LevelEarthBuildingAction.Move:
			OnMoveIn();
			break;
		case LevelEarthBuildingAction.Fade:
			OnFadeIn();
			break;
		}
	}

	public void MoveAway()
	{
		switch (building.Setup.Action) {
		case LevelEarthBuildingAction.Move:
			OnMoveAway();
			break;
		case LevelEarthBuildingAction.Fade:
			OnFadeOut();
			break;
		}
	}

	protected virtual void OnFadeIn()
	{
	}

	protected virtual void OnFadeOut()
	{
	}

	private enum Direction
	{
		right,
		left,
	}

	/// <summary>
	/// The step toward OriginalAngle is clamped. For example, with Angle -40, OriginalAngle -20 and
	/// deltaTime 0.1, the result is min(-37.3, -20) = -37.3. Frames repeat this until it stops
	/// exactly at -20.
	/// </summary>
	private void OnMoveIn()
	{
		if (Mathf.Approximately(building.Setup.OriginalAngle, building.Setup.Angle)) {
			return;
		}

		if (building.Setup.Angle < 0) {
			building.Setup.Angle = Mathf.Min(building.Setup.Angle + 27f * Time.deltaTime, building.Setup.OriginalAngle);
		} else {
			building.Setup.Angle = Mathf.Max(building.Setup.Angle - 27f * Time.deltaTime, building.Setup.OriginalAngle);
		}
	}

	/// <summary>
	/// A positive angle grows and a zero or negative angle shrinks, so the building keeps rotating
	/// away from the zero angle.
	/// </summary>
	private void OnMoveAway()
	{
		if (building.Setup.Angle > 0) {
			building.Setup.Angle += 27f * Time.deltaTime;
		} else {
			building.Setup.Angle -= 27f * Time.deltaTime;
		}
	}

	public void Initial()
	{
		OnInitial();
		OnShow();
	}

	protected virtual void OnInitial()
	{
	}

	public void Recycle()
	{
		OnRecycle();
		OnHide();
	}

	protected virtual void OnRecycle()
	{
	}

	/// <summary>
	/// Saves the current angle as OriginalAngle, which is the resting angle that OnMoveIn later
	/// steps back to.
	/// </summary>
	protected void OnLevelEarthBuildingMoveAwayStatusEnable()
	{
		building.Setup.OriginalAngle = building.Setup.Angle;
	}

	/// <summary>
	/// Only the Move action hides here. For Fade, hiding is left to the fade hooks.
	/// </summary>
	protected void OnLevelEarthBuildingMoveAwayStatusDisable()
	{
		switch (building.Setup.Action) {
		case LevelEarthBuildingAction.Move:
			OnHide();
			break;
		case LevelEarthBuildingAction.Fade:
			break;
		}
	}

	protected void OnLevelEarthBuildingMoveInStatusEnable()
	{
		switch (building.Setup.Action) {
		case LevelEarthBuildingAction.Move:
			OnShow();
			break;
		case LevelEarthBuildingAction.Fade:
			break;
		}
	}
}
