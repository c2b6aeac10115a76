/*
 * Waits just over one second of frame time, then changes to the rise status. Disabling resets the
 * timer for the next entry.
 */
using UnityEngine ;

using CasualLib ;

public class KnowledgeSelectorFormMoveAwayStatus : FormStatus<KnowledgeSelectorFormMoveAwayStatus>
{
	float executingTime ;
	float maxExecuteTime = 1 ;
	
	protected override void OnDisableHandle ()
	{
		executingTime = 0f ;
	}
	
	void Update ()
	{
		if ( executingTime <= maxExecuteTime )
		{
			executingTime += Time.deltaTime ;
		}
		else
		{
			machine.Change<KnowledgeSelectorFormRiseStatus> () ;
		}
	}
}
