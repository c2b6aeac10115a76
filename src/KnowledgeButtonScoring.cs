/*
 * Button group used during scoring. It adds a lookup of the parent KnowledgeButton; showing and
 * hiding come from KnowledgeButtonGroup.
 */
using UnityEngine;
using UnityEngine.UI;
using CasualLib;

public class KnowledgeButtonScoring : KnowledgeButtonGroup {
    /***********************************
     * FOR SCORING ORIGINAL STATUS
     * ********************************/
    #region Protected Members
    protected KnowledgeButton button
    {
        get { return cache.FetchParent<KnowledgeButton>("button"); }
    }
    #endregion

}
