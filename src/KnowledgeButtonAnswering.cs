/*
 * Shows this group while the button is answering and hides it when answering ends.
 */
using UnityEngine;

public class KnowledgeButtonAnswering : KnowledgeButtonGroup
{
    #region StatusMachine Events
    void OnKnowledgeButtonAnsweringStatusEnable()
    {
        Show();
    }

    void OnKnowledgeButtonAnsweringStatusDisable()
    {
        Hide();
    }
    #endregion
}
