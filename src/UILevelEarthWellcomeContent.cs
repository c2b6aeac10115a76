/*
 * Fills the welcome text with the player's current level at start, so level 2 goes into the {0}
 * slot.
 */
using CasualLib;
using UnityEngine;
using UnityEngine.UI;

public class UILevelEarthWellcomeContent : GameBehaviour
{
    Text content
    {
        get
        {
            return cache.Fetch<Text>("content");
        }
    }

	void Start () 
    {
        content.text = string.Format("小朋友，欢迎来到乐学堂，\n你现在处于第{0}级别，\n学习知识点能够帮助你提升级别，加油吧！", PlayerProgress.Level());
	}
}
