/*
 * Writes the player's current level into the tip at start, so level 3 fills the {0} slot with 3.
 */
using CasualLib;
using UnityEngine;
using UnityEngine.UI;

public class UIInTrialLevelEarthUnlockLevelTip : GameBehaviour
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
        tip.text = string.Format("等級 {0}", PlayerProgress.Level());
	}
}
