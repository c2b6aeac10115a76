/*
 * Music toggle button whose Target image shows the sprite of its On or Off child, matching
 * BackgroundMusicController.IsOn. Start sets the first look, and each click toggles the music and
 * redraws.
 */
using UnityEngine ;
using UnityEngine.UI ;

using CasualLib ;
using CasualLib.Extension ;

public class SoundButton : MonoBehaviour
{
	Image targetCache ;
	Image onCache ;
	Image offCache ;
	
	Image target	{ get { return targetCache == null ? targetCache = transform.FindChild ( "Target" ).GetComponent<Image> () : targetCache ; } }
	Image on		{ get { return onCache == null ? onCache = transform.FindChild ( "On" ).GetComponent<Image> () : onCache ; } }
	Image off		{ get { return offCache == null ? offCache = transform.FindChild ( "Off" ).GetComponent<Image> () : offCache ; } }
	
	void Start ()
	{
		Refresh () ;
	}
	
	public void OnClick ()
	{
		MusicResource.PlayClickSound () ;
		
		BackgroundMusicController.Toogle () ;
		// Refresh runs after the toggle, so the icon shows the new state rather than the old one.
		Refresh () ;
	}
	
	void Refresh ()
	{
		if ( BackgroundMusicController.IsOn )
		{
			target.overrideSprite = on.sprite ;
		}
		else
		{
			target.overrideSprite = off.sprite ;
		}
	}
}
