/*
 * Slides the level earth linearly from y -800 to -1295 over 0.5 seconds, then snaps it to -1295
 * and changes to the move-in status. Disabling resets the timer.
 */
using UnityEngine ;

using CasualLib ;
using CasualLib.Extension ;

public class KnowledgeSelectorFormFailStatus : FormStatus<KnowledgeSelectorFormFailStatus>
{
	float executingTime ;
	float maxExecuteTime = 0.5f ;
	float diff = - 495 ;
	float source = - 800 ;
	float target = - 1295 ;
	
	protected LevelEarth levelEarth
	{
		get { return cache.FetchChild<LevelEarth> ( "levelEarth" ) ; }
	}
	
	protected override void OnDisableHandle ()
	{
		executingTime = 0 ;
	}
	
	void Update ()
	{
		if ( executingTime <= maxExecuteTime )
		{
			// Halfway through, t = 0.25 gives 0.25 * -495 / 0.5 - 800 = -1047.5.
			float value = executingTime * diff / maxExecuteTime + source ;
			levelEarth.transform.localPosition = Vector3.up * value ;
			executingTime += Time.deltaTime ;
		}
		else
		{
			levelEarth.transform.localPosition = Vector3.up * target ;
			machine.Change<KnowledgeSelectorFormMoveInStatus> () ;
		}
	}
}
