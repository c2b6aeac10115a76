/*
 * Refresh clears any custom material, asks the sibling prober for a fresh collector and shows its
 * Focus sprite as overrideSprite. A null sprite is still assigned after a log line.
 */
using UnityEngine ;
using UnityEngine.UI ;

using CasualLib ;

public class KnowledgeSelectorBackground : GameBehaviour
{
	LevelEarthBuildingSkyCollector collector ;
	
	Image image { get { return cache.Fetch<Image> ( "image" ) ; } }
	
	LevelEarthBuildingSkyProber prober { get { return cache.FetchSibling<LevelEarthBuildingSkyProber> ( "prober" ) ; } }
	
	void Refresh ()
	{
		image.material = null ;
		collector = prober.Probe () ;
		Sprite sprite = collector.GetSprite ( LevelEarthBuildingSkySlot.Focus ) ;
		if ( sprite == null )
		{
			Debug.Log ( "sssss" ) ;
		}
		image.overrideSprite = sprite ;
	}
}
