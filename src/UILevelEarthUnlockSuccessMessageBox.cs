/*
 * Canvas message box for a successful unlock. It renders through the camera above it, hides and
 * shows by its canvas group, and OnClick sends the close notice to its own components.
 */
using CasualLib.Extension;
using UnityEngine;

[RequireComponent(typeof(Canvas))]
[RequireComponent(typeof(CanvasGroup))]
public class UILevelEarthUnlockSuccessMessageBox : UIMessageBox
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
