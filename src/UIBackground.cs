/*
 * Fills this object's UITexture with a background sized to the screen. The image comes from
 * AndroidBackground when the user has set one, and otherwise from UISuit by DefaultName. The
 * UIStretch base size is set to match.
 */
using UnityEngine;

public class UIBackground : MonoBehaviour 
{
	public string DefaultName = string.Empty;
	public UIWidget.Pivot Pivot = UIWidget.Pivot.Center;
	
	void Start () {
		Reflash();
	}
	
	public void Reflash()
	{
		var resizer = GetComponent<UIStretch>();
		if (IsUserDefined()) {
			resizer.initialSize = new Vector2(Screen.width, Screen.height);
		} else {
			resizer.initialSize = new Vector2(8, 5);
		}
		var u2Image = GetComponent<UITexture>();
		// LoadImage resizes the texture to the decoded image, so the screen size given here is
		// only a starting size.
		var texture = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
		if (IsUserDefined()) {
			texture.LoadImage(AndroidBackground.GetBytes());
		} else {
			texture.LoadImage(UISuit.GetBackgroundBytes(DefaultName));
		}
		texture.filterMode = FilterMode.Bilinear;
		texture.wrapMode = TextureWrapMode.Clamp;
		u2Image.mainTexture = texture;
		u2Image.pivot = Pivot;
		u2Image.MakePixelPerfect();
	}
	
	bool IsUserDefined()
	{
		return AndroidBackground.IsUserDefined();
	}
}
