/*
 * On enable, waits one frame and then runs the welcome flow. Its finish handler, attached once in
 * OnAwake, goes straight to the normal status, or opens a message box first when completed
 * knowledge must be shown. Closing that box clears the record, spawns a star animation under the
 * child info form and then goes to normal.
 */
using UnityEngine ;

using CasualLib ;
using CasualLib.Extension ;

[RequireComponent ( typeof ( UIKnowledgeWellcomeFlow ) )]
public class KnowledgeSelectorFormMessageStatus : FormStatus<KnowledgeSelectorFormMessageStatus>
{
	UIKnowledgeWellcomeFlow wellcomeFlow { get { return cache.Fetch<UIKnowledgeWellcomeFlow> ( "UIKnowledgeWellcomeFlow" ) ; } }
	ChildInfoForm childInfoForm { get { return cache.FetchScene<ChildInfoForm> ( "childInfoForm" ) ; } }
	
	protected override void OnAwake ()
	{
		wellcomeFlow.OnNextFlow += () =>
		{
			if ( PlayerProgressDifferent.IsNeedShowCompletedKnowledge () )
			{
				UICompleteKnowledgeMessageBox messageBox = ( UIAlert.AddUIMessageBox ( "WWW/UICompleteKnowledgeMessageBox" ) ) as UICompleteKnowledgeMessageBox ;
				messageBox.OnCloseClick += () =>
				{
					PlayerProgressDifferent.ClearCompletedKnowledges () ;
					// 飞星星
					GameObject go = ( GameObject ) Instantiate ( Resources.Load ( "AddStarAni" ) ) ;
					go.transform.SetParent ( childInfoForm.transform , false ) ;
					AnimationStar ani = go.GetComponent<AnimationStar> () ;
					ani.OnFinish += () => childInfoForm.GetComponent<Canvas> ().sortingOrder = 1 ;
					ani.AddStarAni ( 36 , true ) ;
					machine.Change<KnowledgeSelectorFormNormalStatus> () ;
				} ;
				// The child info canvas stays at sorting order 0 while the box is open, and
				// returns to 1 only when the star animation ends.
				childInfoForm.GetComponent<Canvas> ().sortingOrder = 0 ;
				messageBox.Show () ;
			}
			else
			{
				machine.Change<KnowledgeSelectorFormNormalStatus> () ;
			}
		} ;
	}
	
	protected override void OnEnableHandle ()
	{
		CoroutineManager.WaitForOneFrame ( () => wellcomeFlow.Execute () ) ;
	}
}
