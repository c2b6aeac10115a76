/*
 * Base for category-button statuses whose Target is a one-item list holding the
 * KnowledgeCategoryButton's object. The list is built on first read and cached, so later reads
 * return the same list.
 */
using System.Collections.Generic ;

using UnityEngine ;

using CasualLib ;
using CasualLib.Extension ;

public class KnowledgeCategoryButtonStatus<TDerived> : Status<TDerived>
	where TDerived : KnowledgeCategoryButtonStatus<TDerived>
{
	List<GameObject> targetCache ;
	
	KnowledgeCategoryButton buttonCategory
	{
		get { return cache.Fetch<KnowledgeCategoryButton> ( "buttonCategory" ) ; }
	}
	
	protected override List<GameObject> Target
	{
		get { return targetCache ?? ( targetCache = new List<GameObject> ( new GameObject [] { buttonCategory.gameObject } ) ) ; }
	}
}
