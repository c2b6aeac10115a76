/*
 * Drives one knowledge button. It exposes the button's setup and id, places it on a zigzag row,
 * and rebinds its click handler each time its own StatusMachine enters the locking, answering or
 * correcting status. Clicking an unlocked button plays the click sound, stores the button's id as
 * the focused knowledge and switches the game status machine to PlayStatus. Clicking a locked
 * button opens a trial unlock flow or a message box. Recycling resets the status machine, so a
 * reused button starts with no status.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using CasualLib;
using CasualLib.Extension;

[RequireComponent(typeof(KnowledgeButtonSetup))]
[RequireComponent(typeof(StatusMachine))]
public class KnowledgeButton : ResourceDefine
{
    public KnowledgeButtonSetup Setup
    {
        get { return cache.Fetch<KnowledgeButtonSetup>("Setup"); }
    }

    public override string Id
    {
        get { return Setup.Id; }
    }

    StatusMachine machine
    {
        get { return cache.Fetch<StatusMachine>("machine"); }
    }

    public void Change<TStatus>() where TStatus : Status
    {
        machine.Change<TStatus>();
    }

    /// <summary>
    /// Positions the button by its index. x is 220 times (idx + 1), and odd indices get 125 added
    /// to the current y. For idx 3, x is 880 and y rises by 125. The offset is added rather than
    /// assigned, so each call on an odd index raises the button again.
    /// </summary>
    public void ZigzagPosition(int idx)
    {
        int offset = (idx % 2) * 125;
        Vector3 tempPoistion = transform.localPosition;
        tempPoistion.x = 220 * (idx + 1);
        tempPoistion.y += offset;
        transform.localPosition = tempPoistion;
    }

    protected override void OnRecycle()
    {
        machine.ResetStatus();
    }

    #region StatusMachine Events
    /// <summary>
    /// The portal status then chooses the real status from the current progress.
    /// </summary>
    void OnKnowledgeSelectorFormMessageStatusEnable()
    {
        machine.Change<KnowledgeButtonPortalStatus>();
    }

    void OnKnowledgeButtonLockingStatusEnable()
    {
        // Clearing listeners first leaves exactly one click handler bound, whatever status came
        // before.
        buttonHandle.onClick.RemoveAllListeners();
        buttonHandle.onClick.AddListener(OnLockStatusClick);
    }

    void OnKnowledgeButtonAnsweringStatusEnable()
    {
        buttonHandle.onClick.RemoveAllListeners();
        buttonHandle.onClick.AddListener(OnNormalStatusClick);
    }

    void OnKnowledgeButtonCorrectingStatusEnable()
    {
        buttonHandle.onClick.RemoveAllListeners();
        buttonHandle.onClick.AddListener(OnNormalStatusClick);
    }

    private void OnNormalStatusClick()
    {
        MusicResource.PlayClickSound();
        LevelEarthSetting.FocusKnowledge = Setup.Id;
        GameStatusMachine.Change<PlayStatus>();
    }

    private void OnLockStatusClick()
    {
        // The trial flag is compared as the string "1". In trial, a fresh GameObject is created to
        // host and run the unlock flow.
        if (PlayerPropertiy.IsInTrial == "1")
        {
            var go = new GameObject("UIInTrialUnlockFlow");
            var trialFlow = go.AddComponent<UIInTrialUnlockFlow>();
            trialFlow.Execute();
        }
        else
        {
            var msgbox = UIAlert.AddUIMessageBox("WWW/UIMessageBox");
            UIMessageBoxTextContent t;
            t = msgbox.AddContent<UIMessageBoxTextContent>();
            t.Text = "未设计的流程";
            msgbox.Show();
        }
    }
    #endregion

    #region Private Members
    Button buttonHandle
    {
        get { return cache.FetchChild<Button>("buttonHandle"); }
    }
    #endregion
}
