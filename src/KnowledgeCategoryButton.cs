/*
 * Drives a knowledge category button placed on an arc. Its StatusMachine starts in the disable
 * status and follows the level and knowledge selector forms. In normal status, a click either
 * focuses the category and opens the knowledge selector, or runs the unlock flow when the category
 * is locked. Only buttons on the focused surface react to moving away and back, saving and then
 * restoring their position. Recycling resets the machine and drops the click listeners so a pooled
 * button starts bare.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using CasualLib;
using CasualLib.Extension;

[RequireComponent(typeof(UIUnlockFlow))]
[RequireComponent(typeof(KnowledgeCategoryButtonSetup))]
[RequireComponent(typeof(StatusMachine))]
public class KnowledgeCategoryButton : ResourceDefine
{
    public override string Id
    {
        get { return Setup.Id; }
    }

    public KnowledgeCategoryButtonSetup Setup
    {
        get { return cache.Fetch<KnowledgeCategoryButtonSetup>("Setup"); }
    }

    protected CanvasGroup group
    {
        get { return cache.Fetch<CanvasGroup>("group"); }
    }

    #region MonoBehaviour Methods
    protected override void OnInitial()
    {
        machine.Change<KnowledgeCategoryButtonDisableStatus>();
    }

    protected override void OnRecycle()
    {
        machine.ResetStatus();
        button.onClick.RemoveAllListeners();
    }
    #endregion

    #region Public Methods
    public void AttachResoure()
    {
        // Adds the level number icon and syncs the lock image with the current lock state.
        AttachLevelIcon();
        lockImage.Refresh();
    }

    void AttachLevelIcon()
    {
        // The pooled icon is keyed by the level number as a string, tinted from the setup, scaled
        // to 0.8 and placed at a fixed offset from the button's centre.
        var icon = ResourcePool.Generate<KnowledgeCategoryButtonLevelIcon>(Setup.Level.ToString());
        icon.BackgroundColor = Setup.LevelBackgroundColor;
        icon.NumberColor = Setup.LevelNumberColor;
        icon.transform.SetParent(transform, false);
        icon.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        icon.transform.localPosition = new Vector3(-38, 51.3f, 0f);
    }

    /// <summary>
    /// Rotates the shared base position about z by angle degrees, so every button sits on one
    /// circle of radius 1125 around the parent's origin.
    /// </summary>
    public void ArcPosition(float angle)
    {
        transform.localPosition = Quaternion.AngleAxis(angle, Vector3.forward) * baseArcPosition;
    }
    #endregion

    #region Private Members
    /// <summary>
    /// Static, so every category button shares one base position once it has been computed.
    /// </summary>
    static Vector3 baseArcPositionCache = Vector3.zero;

    /// <summary>
    /// Saved when the focused button starts moving away and restored when the move-in status ends.
    /// </summary>
    Vector3 originalPosition = Vector3.zero;

    StatusMachine machine
    {
        get { return cache.Fetch<StatusMachine>("machine"); }
    }

    Button button
    {
        get { return cache.Fetch<Button>("button"); }
    }

    LevelEarthSurface surface
    {
        // Found with GetComponentInParent on every access instead of through the cache.
        get { return GetComponentInParent<LevelEarthSurface>(); }
    }

    UIUnlockFlow unLockFlow
    {
        get { return cache.Fetch<UIUnlockFlow>("unLockFlow"); }
    }

    KnowledgeCategoryButtonLockImage lockImage
    {
        get { return cache.FetchChild<KnowledgeCategoryButtonLockImage>("lockImage"); }
    }

    Vector3 baseArcPosition
    {
        get
        {
            // Computed once: straight up by 1125 units, then rotated by 6 × offset / 2, which is
            // three times the arc offset setting. Later changes to that setting do not move this
            // position.
            if (baseArcPositionCache == Vector3.zero)
                baseArcPositionCache = Quaternion.AngleAxis(6f * LevelEarthSetting.KnowledgeCategroyArcOffset / 2f, Vector3.forward) * Vector3.up * 1125f;

            return baseArcPositionCache;
        }
    }

    #endregion

    #region StatusMachine Events
    void OnLevelSelectorFormNormalStatusEnable()
    {
        machine.Change<KnowledgeCategoryButtonNormalStatus>();
    }

     void OnLevelSelectorFormNormalStatusDisable()
    {
        machine.Change<KnowledgeCategoryButtonDisableStatus>();
    }

    void OnKnowledgeSelectorFormMoveAwayStatusDisable()
    {
        // Only buttons on the focused surface change status; the others keep theirs.
        if (surface.IsFocus())
            machine.Change<KnowledgeCategoryButtonDisableStatus>();
    }

    void OnKnowledgeSelectorFormMoveAwayStatusEnable()
    {
        if (surface.IsFocus())
        {
            originalPosition = transform.localPosition;
            machine.Change<KnowledgeCategoryButtonMoveDownStatus>();
        }
    }

    void OnKnowledgeSelectorFormMoveInStatusDisable()
    {
        if (surface.IsFocus())
        {
            transform.localPosition = originalPosition;
            machine.Change<KnowledgeCategoryButtonNormalStatus>();
        }
    }

    void OnKnowledgeCategoryButtonNormalStatusEnable()
    {
        // Clearing first keeps one handler. The lock state is read when normal is entered, so a
        // later unlock needs normal to be entered again to bind the normal click.
        button.onClick.RemoveAllListeners();

        if (Setup.IsKnowledgeCategoryLock())
        {
            button.onClick.AddListener(OnLockStatusClick);
        }
        else
        {
            button.onClick.AddListener(OnNormalStatusClick);
        }
    }

    void OnKnowledgeCategoryButtonDisableStatusEnable()
    {
        // The disable status only turns off interaction; leaving it turns interaction back on.
        button.interactable = false;
    }

    void OnKnowledgeCategoryButtonDisableStatusDisable()
    {
        button.interactable = true;
    }

    void OnNormalStatusClick()
    {
        MusicResource.PlayClickSound();
        LevelEarthSetting.FocusKnowledgeCategroy = Id;
        GameStatusMachine.Change<KnowledgeSelectorStatus>();
    }

    void OnLockStatusClick()
    {
        unLockFlow.Execute();
    }
    #endregion
}
