/*
 * The kinds of window CUIManager opens, as a dialog request names them.
 */
public enum EOpenUI
{
	Dialog,
	Message,
	PackageDetailBox,
	ShopConfirmBox,
}
