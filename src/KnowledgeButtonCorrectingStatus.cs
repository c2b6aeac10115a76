/// <summary>
/// Correcting status of a knowledge button; all of its behaviour comes from KnowledgeButtonStatus.
/// </summary>
public class KnowledgeButtonCorrectingStatus : KnowledgeButtonStatus<KnowledgeButtonCorrectingStatus>
{
    /***********************************
     * ORIGINAL STATUS
     * ********************************/
}
