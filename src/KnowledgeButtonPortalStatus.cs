/*
 * Bridge status. One frame after it is enabled, it sends the button to answering, correcting,
 * locking or normal according to the current progress.
 */
using UnityEngine;
using System.Collections;

public class KnowledgeButtonPortalStatus : KnowledgeButtonStatus<KnowledgeButtonPortalStatus> {
    /***********************************
	 * IS NOT ORIGINAL STATUS , THIS STATUS IS A BRIDGE!
	 * ********************************/
    #region Status Machine Methods
    protected override void OnEnableHandle()
    {
        StartCoroutine(Wait());
    }
	#endregion

    #region Private Methods
    IEnumerator Wait() {
        yield return null;

        // The checks run in this order, so the first match wins, and normal is the fallback when
        // none match.
        if (button.Setup.CurrentProgress.IsAnswering())
            machine.Change<KnowledgeButtonAnsweringStatus>();
        else if (button.Setup.CurrentProgress.IsCorrecting())
            machine.Change<KnowledgeButtonCorrectingStatus>();
        else if (button.Setup.CurrentProgress.IsLocking())
            machine.Change<KnowledgeButtonLockingStatus>();
        else
            machine.Change<KnowledgeButtonNormalStatus>();
    }
    #endregion
}
