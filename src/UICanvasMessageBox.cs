/*
 * Message box for Unity UI canvases: its canvas renders through the camera above it in the
 * hierarchy, and hiding and showing toggle the canvas group rather than the object.
 */
using CasualLib.Extension;
using UnityEngine;

[RequireComponent(typeof(Canvas))]
[RequireComponent(typeof(CanvasGroup))]
public class UICanvasMessageBox : UIMessageBox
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

}
