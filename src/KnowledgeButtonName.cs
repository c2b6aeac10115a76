/*
 * Writes the knowledge name into the label when the button enters the answering, correcting or
 * locking status.
 */
using UnityEngine;
using UnityEngine.UI;
using CasualLib;

public class KnowledgeButtonName : GameBehaviour
{
    #region Private Members
    Text text
    {
        get { return cache.Fetch<Text>("text"); }
    }

    KnowledgeButton button
    {
        get { return cache.FetchParent<KnowledgeButton>("button"); }
    }
    #endregion

    #region StatusMachine Events
    void OnKnowledgeButtonAnsweringStatusEnable()
    {
        Set();
    }

    void OnKnowledgeButtonCorrectingStatusEnable()
    {
        Set();
    }

    void OnKnowledgeButtonLockingStatusEnable()
    {
        Set();
    }
    #endregion

    #region Private Methods
    void Set()
    {
        // The text is whatever LevelEarthTable finds for the setup id in KnowledgeInfoTable.
        text.text = LevelEarthTable<KnowledgeInfoTable, string, string>.Find(button.Setup.Id);
    }
    #endregion
}
