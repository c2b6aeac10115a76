/*
 * Shows the announcement's message in a label built from a prefab, using one font that all text
 * contents share.
 */
using UnityEngine;

public class UIAnnouncementTextContent : UIAnnouncementContent
{
    static UIFont font = null;

    void Awake()
    {
        resoucePath = "WWW/UIAnnouncementTextContent";

        // The font prefab is instantiated only once per run, and its vertical spacing of 12
        // applies to every label using it.
        if (font == null)
        {

            GameObject go = Instantiate(Resources.Load("SIMYOU")) as GameObject;
            font = go.GetComponent<UIFont>();
            font.verticalSpacing = 12;
        }
    }

    public override void Show()
    {
        GameObject go = Instantiate(Resources.Load(resoucePath)) as GameObject;
        go.transform.parent = transform;
        go.transform.localScale = new Vector3(1, 1, 1);
        go.transform.localPosition = new Vector3(-348, 118, 0);

        UILabel component = go.GetComponentInChildren<UILabel>();
        component.text = announcement.Setup.Info.Message();
        component.font = font;

        GetComponentInParent<UIDraggablePanel>().ResetPosition();
    }
}
