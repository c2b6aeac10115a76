using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Message box content that instantiates its text prefab under itself and writes Text into it; Text
/// must be set before Show.
/// </summary>
public class UILevelEarthMissionMessageBoxTextContent : UIMessageBoxContent
{
    public string Text;

    protected override string defaultResourcePath
    {
        get { return "WWW/UILevelEarthMissionMessageBoxTextContent"; }
    }

    public override void Show()
    {
        GameObject go = Instantiate(Resources.Load(ResourcePath)) as GameObject;
        go.transform.SetParent(transform, false);
        go.GetComponent<Text>().text = Text;
    }
}
