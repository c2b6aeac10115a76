/*
 * Editor-only slider, deactivated at Start outside the editor. In the normal status it shows,
 * starts at the focused level's stored progress and forwards each change to the scene's level
 * selector observer.
 */
using UnityEngine ;
using UnityEngine.UI ;
using UnityEngine.Events ;

using CasualLib ;
using CasualLib.Extension ;

public class LevelSelectorGMLevelProgressSlider : GameBehaviour
{
	CanvasGroup group { get { return cache.Fetch<CanvasGroup> ( "group" ) ; } }
	LevelSelectorLevelEarthObserver observer { get { return cache.FetchScene<LevelSelectorLevelEarthObserver> ( "observer" ) ; } }
	Slider slider { get { return cache.Fetch<Slider> ( "slider" ) ; } }
	
	void Start ()
	{
		group.Hide () ;
		
		if ( ! Application.isEditor )
		{
			gameObject.SetActive ( false ) ;
		}
	}
	
	void OnLevelSelectorFormNormalStatusEnable ()
	{
		// Clearing the listeners first keeps the initial value from reaching the observer and
		// stops repeat entries from stacking listeners.
		slider.onValueChanged.RemoveAllListeners () ;
		
		group.Show () ;
		slider.value = PlayerProgress.LevelProgress ( LevelEarthSetting.FocusLevel ) ;
		slider.onValueChanged.AddListener ( ( v ) =>
		{
			observer.OnGMLevelProgressSliderValueChanged ( v ) ;
		} ) ;
	}
	
	void OnLevelSelectorFormNormalStatusDisable ()
	{
		group.Hide () ;
	}
}
