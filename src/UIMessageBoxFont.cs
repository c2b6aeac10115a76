/*
 * Gives this label the SIMYOU font, loaded once into a static field and shared, with vertical
 * spacing set to 20.
 */
using UnityEngine;

public class UIMessageBoxFont : MonoBehaviour
{
	static UIFont mFont = null;

	void Awake () 
	{
		if (mFont == null) {
			var imageObject = Instantiate(Resources.Load("SIMYOU")) as GameObject;
			mFont = imageObject.GetComponent<UIFont>();
		}
		mFont.verticalSpacing = 20;
		GetComponent<UILabel>().font = mFont;
	}
}
