/*
 * When correcting starts, generates a pooled KnowledgeButtonTag keyed by the current progress tag
 * and parents it here without changing its local layout.
 */
using UnityEngine;
using CasualLib;

public class KnowledgeButtonCorrectingTag : GameBehaviour
{
    #region Protected Members
    protected KnowledgeButton button
    {
        get { return cache.FetchParent<KnowledgeButton>("button"); }
    }
    #endregion

    #region Private Methods
    void OnKnowledgeButtonCorrectingStatusEnable()
    {
        var tag = ResourcePool.Generate<KnowledgeButtonTag>(button.Setup.CurrentProgress.tag);
        tag.transform.SetParent(transform, false);
    }
    #endregion
}
