/*
 * The callback type of the boxes CUIManager opens.
 */
public class CUIMessageBox
{
	public delegate void OKEventHandler();
}
