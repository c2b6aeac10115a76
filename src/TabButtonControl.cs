/*
 * Syncs one lobby tab with the focused media button. At Start, the checkbox is checked and the
 * number badge and texture are shown only when subMenuIndex equals
 * LevelEarthSetting.FocusMediaButton.
 */
using UnityEngine;
using CasualLib;


public class TabButtonControl : GameBehaviour {

	public EItemType subMenuIndex;
	
	UICheckbox checkBox
    {
        get
        {
            return cache.Fetch<UICheckbox>("checkBox");
        }
    }
    
    UITabNewNumber number
    {
        get
        {
            return cache.Fetch<UITabNewNumber>("number");
        }
    }
    
     UITexture texture
    {
        get
        {
            return cache.FetchChild<UITexture>("texture");
        }
    }
    
    void Start()
    {
        bool isActive = LevelEarthSetting.FocusMediaButton == subMenuIndex;
        checkBox.isChecked = isActive;
        number.enabled = isActive;
        texture.enabled = isActive;
    }
}
