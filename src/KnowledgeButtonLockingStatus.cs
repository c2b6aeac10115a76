/*
 * Locking status of a knowledge button; all of its behaviour comes from KnowledgeButtonStatus.
 */
using UnityEngine;

public class KnowledgeButtonLockingStatus : KnowledgeButtonStatus<KnowledgeButtonLockingStatus>
{
    /***********************************
     * ORIGINAL STATUS
     * ********************************/
}
