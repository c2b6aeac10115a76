/*
 * Set shows the JSON entry keyed by this object's name, so an object named coin shows data[coin].
 */
using CasualLib;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class UILevelEarthUnlockBuyTip : GameBehaviour
{
    Text tip
    {
        get
        {
            return cache.Fetch<Text>("tip");
        }
    }

    public void Set(JsonData data)
    {
        tip.text = data[gameObject.name].ToString();
    }
}
