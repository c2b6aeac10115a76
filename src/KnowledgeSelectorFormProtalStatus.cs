/*
 * Waits one frame, then branches on whether the focused level's progress was already seen. If it
 * was, it goes to move-away generate; if not, it marks it seen and goes to preview-old generate.
 */
using System.Collections ;

using UnityEngine ;

using CasualLib ;

public class KnowledgeSelectorFormProtalStatus : FormStatus<KnowledgeSelectorFormProtalStatus>
{
	protected override void OnEnableHandle ()
	{
		StartCoroutine ( Wait () ) ;
	}
	
	IEnumerator Wait ()
	{
		yield return null ;
		
		if ( PlayerProgressDifferent.IsSeenLevelProgress ( LevelEarthSetting.FocusLevel ) )
		{
			machine.Change<KnowledgeSelectorFormMoveAwayGenerateStatus> () ;
		}
		else
		{
			PlayerProgressDifferent.SetSeenLevelProgress ( LevelEarthSetting.FocusLevel ) ;
			machine.Change<KnowledgeSelectorFormPreviewOldGenerateStatus> () ;
		}
	}
}
