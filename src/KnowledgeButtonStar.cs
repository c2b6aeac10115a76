/*
 * When the knowledge selector form reaches its normal status, sends the star's own machine to its
 * portal status, which decides whether the star plays.
 */
using UnityEngine;
using CasualLib;

[RequireComponent(typeof(StatusMachine))]
public class KnowledgeButtonStar : GameBehaviour
{
    #region Private Members
    StatusMachine machine
    {
        get { return cache.Fetch<StatusMachine>("machine"); }
    }
    #endregion

    #region StatusMachine Events
    void OnKnowledgeSelectorFormNormalStatusEnable()
    {
        machine.Change<KnowledgeButtonStarPortalStatus>();
    }
    #endregion
}
