/*
 * Normal status of a knowledge button; all of its behaviour comes from KnowledgeButtonStatus.
 */
using UnityEngine;

public class KnowledgeButtonNormalStatus : KnowledgeButtonStatus<KnowledgeButtonNormalStatus>
{
    /***********************************
     * ORIGINAL STATUS
     * ********************************/
}
