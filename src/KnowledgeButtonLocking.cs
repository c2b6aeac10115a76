/*
 * Shows this group while the button is locking and hides it when locking ends.
 */
using UnityEngine;

public class KnowledgeButtonLocking : KnowledgeButtonGroup
{
    #region StatusMachine Events
    void OnKnowledgeButtonLockingStatusEnable()
    {
        Show();
    }

    void OnKnowledgeButtonLockingStatusDisable()
    {
        Hide();
    }
    #endregion
}
