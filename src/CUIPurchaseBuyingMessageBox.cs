using UnityEngine;

// The store's purchase box: the confirm box, then the "购买中" box shown until the purchase has an answer.
public class CUIPurchaseBuyingMessageBox
{
	public UIMessageBox Box;

	public void DestroyMessageBox()
	{
		if (Box != null) {
			Object.Destroy(Box.gameObject);
		}
		Box = null;
	}
}
