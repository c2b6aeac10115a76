/*
 * Waits just over one second of frame time, then calls GameStatusMachine.Back. Disabling resets
 * the timer so each entry waits afresh.
 */
using UnityEngine ;

using CasualLib ;
using CasualLib.Extension ;

public class KnowledgeSelectorFormMoveInStatus : FormStatus<KnowledgeSelectorFormMoveInStatus>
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
			GameStatusMachine.Back () ;
		}
	}
}
