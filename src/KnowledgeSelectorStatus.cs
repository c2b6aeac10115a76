/// <summary>
/// Declares the knowledge selector game status, with no members of its own.
/// </summary>
public class KnowledgeSelectorStatus : GameStatus<KnowledgeSelectorStatus>
{
}
