/*
 * Base for a button's sub-canvases. Each one shows and hides through a CanvasGroup and has its own
 * StatusMachine. When the star enters its stop status, the group's machine moves to its portal
 * status, which then picks scoring or normal.
 */
using UnityEngine;
using CasualLib;
using CasualLib.Extension;

[RequireComponent(typeof(Canvas))]
[RequireComponent(typeof(CanvasGroup))]
[RequireComponent(typeof(StatusMachine))]
public class KnowledgeButtonGroup : GameBehaviour
{
    #region Protected Members
    protected Canvas canvas
    {
        get { return cache.Fetch<Canvas>("canvas"); }
    }
    
    protected StatusMachine machine
    {
        get { return cache.Fetch<StatusMachine>("machine"); }
    }
    #endregion

    #region Private Members
    CanvasGroup group
    {
        get { return cache.Fetch<CanvasGroup>("group"); }
    }
    #endregion

    #region StatusMachine Events
    protected void OnKnowledgeButtonStarStopStatusEnable()
    {
        machine.Change<KnowledgeButtonGroupPortalStatus>();
    }
    #endregion

    #region  Public Methods
    /// <summary>
    /// Show, Hide and IsShow pass straight to the CanvasGroup of the same object.
    /// </summary>
    public bool IsShow()
    {
        return group.IsShow();
    }

    public void Show()
    {
        group.Show();
    }

    public void Hide()
    {
        group.Hide();
    }
    #endregion
}
