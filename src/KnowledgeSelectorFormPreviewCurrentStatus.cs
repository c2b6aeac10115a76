/*
 * On entering, starts a coroutine that waits 2.5 scaled seconds and then changes to the move-away
 * generate status.
 */
using System.Collections ;

using UnityEngine ;

using CasualLib ;
using CasualLib.Extension ;

public class KnowledgeSelectorFormPreviewCurrentStatus : FormStatus<KnowledgeSelectorFormPreviewCurrentStatus>
{
	protected override void OnEnableHandle ()
	{
		StartCoroutine ( Wait () ) ;
	}
	
	IEnumerator Wait ()
	{
		yield return new WaitForSeconds ( 2.5f ) ;
		
		machine.Change<KnowledgeSelectorFormMoveAwayGenerateStatus> () ;
	}
}
