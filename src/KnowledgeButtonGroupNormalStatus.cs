using UnityEngine;

/// <summary>
/// Resting status of a button group; it adds nothing to KnowledgeButtonGroupStatus.
/// </summary>
public class KnowledgeButtonGroupNormalStatus : KnowledgeButtonGroupStatus<KnowledgeButtonGroupNormalStatus>
{
}
