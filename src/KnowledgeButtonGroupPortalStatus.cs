/*
 * Bridge status. One frame after it is enabled, it moves the group to scoring if the button needs
 * a star, and to normal otherwise.
 */
using UnityEngine;
using System.Collections;

public class KnowledgeButtonGroupPortalStatus : KnowledgeButtonGroupStatus<KnowledgeButtonGroupPortalStatus> {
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
    IEnumerator Wait() {
        // Yielding null defers the decision to the next frame instead of changing status inside
        // the enable handler.
        yield return null;

        if (button.Setup.IsNeedShowStar())
            machine.Change<KnowledgeButtonGroupScoringStatus>();
        else
            machine.Change<KnowledgeButtonGroupNormalStatus>();
    }
    #endregion
}
