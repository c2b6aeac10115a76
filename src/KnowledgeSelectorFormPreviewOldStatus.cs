/*
 * On entering, waits 0.9 seconds and plays the child change effect. It then waits 0.6 seconds more
 * and changes to the preview-current generate status.
 */
using UnityEngine ;
using System.Collections ;

using CasualLib ;
using CasualLib.Extension ;

public class KnowledgeSelectorFormPreviewOldStatus : FormStatus<KnowledgeSelectorFormPreviewOldStatus>
{
	LevelEarthChangeEffect effect { get { return cache.FetchChild<LevelEarthChangeEffect> ( "effect" ) ; } }
	
	protected override void OnEnableHandle ()
	{
		StartCoroutine ( Wait () ) ;
	}
	
	IEnumerator Wait ()
	{
		yield return new WaitForSeconds ( 0.9f ) ;
		
		effect.Play () ;
		yield return new WaitForSeconds ( 0.6f ) ;
		
		machine.Change<KnowledgeSelectorFormPreviewCurrentGenerateStatus> () ;
	}
}
