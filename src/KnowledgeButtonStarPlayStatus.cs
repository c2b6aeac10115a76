/*
 * Spawns the score effect under the star. When the effect finishes, the star moves to its stop
 * status and the effect is returned with Recycle.
 */
using UnityEngine;
using CasualLib;

public class KnowledgeButtonStarPlayStatus : KnowledgeButtonStarStatus<KnowledgeButtonStarPlayStatus>
{
    #region Status Machine Methods
    protected override void OnEnableHandle()
    {
        var effect = ResourcePool.Generate<KnowledgeButtonScoreEffect>("E001");
        effect.OnFinished += delegate {
            machine.Change<KnowledgeButtonStarStopStatus>();
            effect.Recycle();
        };

        effect.transform.SetParent(transform, false);
    }
    #endregion
}
