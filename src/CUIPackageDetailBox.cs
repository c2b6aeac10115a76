// The store's box that lists what a package holds before it is bought.
public class CUIPackageDetailBox
{
	public UIMessageBox Box;
}
