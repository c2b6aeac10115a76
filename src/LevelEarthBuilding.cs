/*
 * Earth building that owns a StatusMachine and a resource component. Initial passes to the
 * resource, and Recycle resets the machine before recycling the resource; the Id comes from Setup.
 * Handlers named for the knowledge selector's move-away and move-in statuses put the building into
 * the matching move status on enable and back to normal on disable, but only while the parent
 * surface reports focus.
 */
using CasualLib;
using UnityEngine;

[RequireComponent(typeof(StatusMachine))]
[RequireComponent(typeof(LevelEarthBuildingSetup))]
public class LevelEarthBuilding : ResourceDefine
{
	protected StatusMachine machine { get { return cache.Fetch<StatusMachine>("machine"); } }

	private LevelEarthBuildingResource resource { get { return cache.Fetch<LevelEarthBuildingResource>("resource"); } }

	public LevelEarthBuildingSetup Setup { get { return cache.Fetch<LevelEarthBuildingSetup>("Setup"); } }

	/// <summary>
	/// Not cached: it searches up from this object on every read.
	/// </summary>
	private LevelEarthSurface surface { get { return GetComponentInParent<LevelEarthSurface>(); } }

	protected override void OnInitial()
	{	
		resource.Initial();
	}

	protected override void OnRecycle()
	{
		machine.ResetStatus();
		
		resource.Recycle();
	}

	public override string Id { get { return Setup.Id; } }
	
	public void Change<TStatus>() where TStatus : Status
	{
		machine.Change<TStatus>();
	}

	private void OnKnowledgeSelectorFormMoveAwayStatusEnable()
	{
		if(surface.IsFocus())
		{
			machine.Change<LevelEarthBuildingMoveAwayStatus>();
		}
	}

	private void OnKnowledgeSelectorFormMoveAwayStatusDisable()
	{
		if(surface.IsFocus())
		{
			machine.Change<LevelEarthBuildingNormalStatus>();
		}
	}

	private void OnKnowledgeSelectorFormMoveInStatusEnable()
	{
		if(surface.IsFocus())
		{
			machine.Change<LevelEarthBuildingMoveInStatus>();
		}

	}

	private void OnKnowledgeSelectorFormMoveInStatusDisable()
	{
		if(surface.IsFocus())
		{
			machine.Change<LevelEarthBuildingNormalStatus>();
		}
	}
}
