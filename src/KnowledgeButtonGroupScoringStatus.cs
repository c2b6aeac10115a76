/*
 * Runs the scoring animation for 3 seconds. Each frame it adds deltaTime and sends elapsed/3 to
 * every KnowledgeButtonGroupStatusEventReceiver under the group. Once the time is past 3 seconds,
 * it returns the group to normal.
 */
using UnityEngine;

public class KnowledgeButtonGroupScoringStatus : KnowledgeButtonGroupStatus<KnowledgeButtonGroupScoringStatus>
{
    /***********************************
     * ORIGINAL STATUS
     * ********************************/

    #region Private Members
    float executingTime;
    float maxExecuteTime = 3f;
    #endregion

    #region Status Machine Methods
    protected override void OnDisableHandle()
    {
        // Resetting on disable lets the next scoring run start from zero.
        executingTime = 0f;
    }
    #endregion

    #region MonoBehaviour Methods
    void Update()
    {
        // The check comes before deltaTime is added, so the last update can send p slightly above
        // 1. For example, at 2.99 s plus 0.02 s the value is about 1.003. At 1.5 s p is 0.5.
        if (executingTime <= maxExecuteTime)
        {
            executingTime += Time.deltaTime;
            var p = executingTime / maxExecuteTime;

        	foreach (var i in GetComponentsInChildren<KnowledgeButtonGroupStatusEventReceiver>())
        	{
        	    i.Recevie("OnKnowledgeButtonGroupScoringStatusUpdate", p);
        	}
        }
        else
        {
            machine.Change<KnowledgeButtonGroupNormalStatus>();
        }
    }
    #endregion
}
