using UnityEngine;

/// <summary>
/// Answering status of a knowledge button; all of its behaviour comes from KnowledgeButtonStatus.
/// </summary>
public class KnowledgeButtonAnsweringStatus : KnowledgeButtonStatus<KnowledgeButtonAnsweringStatus>
{
    /***********************************
     * ORIGINAL STATUS
     * ********************************/
}
