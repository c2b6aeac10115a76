/*
 * Shows the focused level in the tip at start, not the player's own level.
 */
using CasualLib;
using UnityEngine;
using UnityEngine.UI;

public class UILevelEarthUnlockLevelTip : GameBehaviour
{
    Text tip
    {
        get
        {
            return cache.Fetch<Text>("tip");
        }
    }

	void Start () 
    {
        tip.text = string.Format("等级 {0}", LevelEarthSetting.FocusLevel);
	}
}
