/*
 * Final star status. Button groups react to its enable by moving to their portal status.
 */
using UnityEngine;

public class KnowledgeButtonStarStopStatus : KnowledgeButtonStarStatus<KnowledgeButtonStarStopStatus>
{
}
