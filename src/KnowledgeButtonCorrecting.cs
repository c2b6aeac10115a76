/*
 * Shows this group while the button is correcting and hides it when correcting ends.
 */
using UnityEngine;

public class KnowledgeButtonCorrecting : KnowledgeButtonGroup
{
    #region StatusMachine Events
    void OnKnowledgeButtonCorrectingStatusEnable()
    {
        Show();
    }

    void OnKnowledgeButtonCorrectingStatusDisable()
    {
        Hide();
    }
    #endregion
}
