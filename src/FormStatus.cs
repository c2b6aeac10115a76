/*
 * Base for form statuses that share one target list: the parent GameForm's object and the scene
 * back button. The list is built on first read and then reused.
 */
using System.Collections.Generic ;

using UnityEngine ;

using CasualLib ;
using CasualLib.Extension ;

public class FormStatus<TDerived> : Status<TDerived>
	where TDerived : FormStatus<TDerived>
{
	List<GameObject> targetCache ;
	
	GameForm form
	{
		get { return cache.FetchParent<GameForm> ( "form" ) ; }
	}
	
	BackButton backButton
	{
		get { return cache.FetchScene<BackButton> ( "backButton" ) ; }
	}
	
	protected override List<GameObject> Target
	{
		get
		{
			return targetCache ?? ( targetCache = new List<GameObject> ( new GameObject [] { form.gameObject , backButton.gameObject } ) ) ;
		}
	}
}
