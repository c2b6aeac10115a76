/*
 * Subclasses fill a color table keyed by level group. The image stays hidden until the normal
 * status is enabled and IsNeedShow agrees, then takes its group's color with its own alpha.
 * Disabling resets it to white and hides it.
 */
using System.Collections.Generic ;

using UnityEngine ;
using UnityEngine.UI ;

using CasualLib ;
using CasualLib.Extension ;

[RequireComponent ( typeof ( Image ) )]
public abstract class KnowledgeSelectorLevelTip : GameBehaviour
{
	Dictionary<int , string> colorSetup = new Dictionary<int , string> () ;
	
	Image image	{ get { return cache.Fetch<Image> ( "image" ) ; } }
	
	protected override void OnAwake ()
	{
		image.enabled = false ;
		OnInitialColorSetup ( colorSetup ) ;
	}
	
	protected abstract void OnInitialColorSetup ( Dictionary<int , string> setup ) ;
	
	protected virtual bool IsNeedShow ()
	{
		return true ;
	}
	
	protected void OnKnowledgeSelectorFormNormalStatusEnable ()
	{
		if ( IsNeedShow () )
		{
			// Integer division runs before CeilToInt, so levels 1-3 give 0, 4-6 give 1 and 7-9
			// give 2.
			int level = Mathf.CeilToInt ( ( LevelEarthSetting.FocusLevel - 1 ) / 3 ) ;
			Color color = colorSetup [ level ].ToColor () ;
			color.a = image.color.a ;
			image.color = color ;
			image.enabled = true ;
		}
	}
	
	protected void OnKnowledgeSelectorFormNormalStatusDisable ()
	{
		Color color = Color.white ;
		color.a = image.color.a ;
		image.color = color ;
		image.enabled = false ;
	}
}
