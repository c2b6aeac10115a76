// One knowledge point's progress as the GetChildProgress reply gives it (see PlayerProgress).
public class KnowledgeProgress
{
	public const string Locking = "locking";
	public const string Answering = "answering";
	public const string Correcting = "correcting";
	public const string PassTag = "Pass";

	public float value;

	public string status = Locking;

	public string tag = string.Empty;

	public bool IsAnswering()
	{
		return status == Answering;
	}

	public bool IsCorrecting()
	{
		return status == Correcting;
	}

	public bool IsLocking()
	{
		return status == Locking;
	}

	public bool IsPassTag()
	{
		return tag == PassTag;
	}

	public bool IsNewPass(KnowledgeProgress old)
	{
		return IsPassTag() && !old.IsPassTag();
	}

	public bool IsChange(KnowledgeProgress old)
	{
		return value != old.value || status != old.status || tag != old.tag;
	}

	// the "+N%" only means something while the status stays the same
	public bool IsNeedShowNumber(KnowledgeProgress old)
	{
		return status == old.status && value != old.value;
	}

	public bool IsNeedShowStar(KnowledgeProgress old)
	{
		return !IsLocking() && (value > old.value || status != old.status || IsNewPass(old));
	}
}
