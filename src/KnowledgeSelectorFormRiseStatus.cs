/*
 * Mirror of the fail slide: lifts the level earth linearly from y -1295 to -800 over 0.5 seconds,
 * then snaps to -800 and changes to the message status. Disabling resets the timer.
 */
using UnityEngine ;

using CasualLib ;

public class KnowledgeSelectorFormRiseStatus : FormStatus<KnowledgeSelectorFormRiseStatus>
{
	float executingTime ;
	float maxExecuteTime = 0.5f ;
	float diff = 495 ;
	float source = - 1295 ;
	float target = - 800 ;
	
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
			// At t = 0.1, 0.1 * 495 / 0.5 - 1295 = -1196.
			float value = executingTime * diff / maxExecuteTime + source ;
			levelEarth.transform.localPosition = Vector3.up * value ;
			executingTime += Time.deltaTime ;
		}
		else
		{
			levelEarth.transform.localPosition = Vector3.up * target ;
			machine.Change<KnowledgeSelectorFormMessageStatus> () ;
		}
	}
}
