// The answer of a CUIManager box to its receiver: m_id 1 is OK, 0 is cancel.
public class ResultPacket
{
	public int m_id;

	public ResultPacket(int id)
	{
		m_id = id;
	}
}
