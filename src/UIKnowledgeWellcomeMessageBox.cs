/*
 * Canvas message box that draws through the camera above it and hides and shows by its canvas
 * group. Its OnClick sends the close notice to its own components.
 */
using CasualLib.Extension;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
[RequireComponent(typeof(Canvas))]
public class UIKnowledgeWellcomeMessageBox : UIMessageBox
{
    Canvas canvas
    {
        get
        {
            return cache.Fetch<Canvas>("canvas");
        }
    }

    CanvasGroup group
    {
        get
        {
            return cache.Fetch<CanvasGroup>("group");
        }
    }

    void Start()
    {
        canvas.worldCamera = GetComponentInParent<Camera>();
    }

    protected override void HideSelf()
    {
        group.Hide();
    }

    protected override void ShowSelf()
    {
        group.Show();
    }

    public void OnClick()
    {
        SendMessage("OnReceiveCloseClichNotify");
    }
}
