/*
 * Base for the fill images that show a knowledge button's progress as a water level from 0 to 250.
 * Subclasses supply the progress value and map a level onto their own image. On Awake the
 * component registers with the event receiver for the group's scoring updates. Each update lerps
 * from the old level to the current one. Entering the group's normal status jumps straight to the
 * current level, or to 0 while the group is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using CasualLib;

[RequireComponent(typeof(KnowledgeButtonGroupStatusEventReceiver))]
public abstract class KnowledgeButtonForeground : GameBehaviour
{
    protected abstract float currentValue { get; }
    protected abstract void OnWaterLevelUpdate(float h);

    #region MonoBehaviour Methods
    protected override void OnAwake()
    {
        // The event id is this method's name, which must match the name
        // KnowledgeButtonGroupScoringStatus sends.
        groupEventReceiver.Register(OnKnowledgeButtonGroupScoringStatusUpdate);
    }
    #endregion

    #region Protected Members
    protected KnowledgeButton button
    {
        get { return cache.FetchParent<KnowledgeButton>("button"); }
    }

    protected Image image
    {
        get { return cache.Fetch<Image>("image"); }
    }
    #endregion

    #region Private Members
    float oldValue
    {
        get
        {
            // Old progress is the animation's starting point only when its status equals the
            // current status; otherwise the fill animates up from empty.
            if (button.Setup.CurrentProgress.status == button.Setup.OldProgress.status)
                return button.Setup.OldProgress.value;

            return 0f;
        }
    }

    KnowledgeButtonGroup group
    {
        get { return cache.FetchParent<KnowledgeButtonGroup>("group"); }
    }

    KnowledgeButtonGroupStatusEventReceiver groupEventReceiver
    {
        get { return cache.Fetch<KnowledgeButtonGroupStatusEventReceiver>("groupEventReceiver"); }
    }
    #endregion

    #region SateMachine Events
    protected void OnKnowledgeButtonGroupNormalStatusEnable()
    {
        if (!group.IsShow())
            OnWaterLevelUpdate(0f);
        else
            OnWaterLevelUpdate(WaterLevel(currentValue));
    }
    #endregion

    #region Private Methods
    void OnKnowledgeButtonGroupScoringStatusUpdate(float p)
    {
        if (!group.IsShow())
            return;

        // p runs from 0 to about 1, so a move from progress 0.2 (level 80) to 0.6 (level 140) is
        // at level 110 when p is 0.5.
        OnWaterLevelUpdate(Mathf.Lerp(WaterLevel(oldValue), WaterLevel(currentValue), p));
    }

    /// <summary>
    /// 0 or below gives 0; any value strictly between 0 and 1 gives 50 to 200 (0.5 gives 125); 1 or
    /// more gives 250. Partial progress therefore never shows below 50.
    /// </summary>
    float WaterLevel(float p)
    {
        float result;

        if (p <= 0f)
        {
            result = 0f;
        }
        else if (p > 0f && p < 1f)
        {
            result = p * 150f + 50f;
        }
        else
        {
            result = 250f;
        }

        return result;
    }
    #endregion
}
