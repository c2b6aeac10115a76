/*
 * When answering starts, generates a pooled KnowledgeButtonTag keyed by the current progress tag
 * and parents it here, keeping its local layout.
 */
using UnityEngine;
using CasualLib;
using CasualLib.Extension;

public class KnowledgeButtonAnsweringTag : GameBehaviour
{
    #region Protected Members
    protected KnowledgeButton button
    {
        get { return cache.FetchParent<KnowledgeButton>("button"); }
    }
    #endregion

    #region Private Methods
    void OnKnowledgeButtonAnsweringStatusEnable()
    {
        var id = button.Setup.CurrentProgress.tag;
        // A null or empty tag means no tag is shown.
        if (string.IsNullOrEmpty(id))
            return;

        var tag = ResourcePool.Generate<KnowledgeButtonTag>(id);
        tag.transform.SetParent(transform, false);
    }
    #endregion
}
