/*
 * Bridge status. After one frame it plays the star if the button needs one, and otherwise goes
 * straight to stop. Both paths end in stop, whose enable makes KnowledgeButtonGroup start its
 * portal status.
 */
using UnityEngine;
using System.Collections;

public class KnowledgeButtonStarPortalStatus : KnowledgeButtonStarStatus<KnowledgeButtonStarPortalStatus> {
    /***********************************
     * IS NOT ORIGINAL STATUS , THIS STATUS IS A BRIDGE!
     * ********************************/
    #region Protected Members
    protected KnowledgeButton button
    {
        get { return cache.FetchParent<KnowledgeButton>("button"); }
    }
    #endregion

    #region Status Machine Methods
    protected override void OnEnableHandle()
    {
        StartCoroutine(Wait());
    }
    #endregion

    #region Private Methods
    IEnumerator Wait()
    {
        yield return null;

        if (button.Setup.IsNeedShowStar())
            machine.Change<KnowledgeButtonStarPlayStatus>();
        else
            machine.Change<KnowledgeButtonStarStopStatus>();
    }
    #endregion
}
