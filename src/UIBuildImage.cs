/*
 * Loads the Texture2D at Resources path Build/ plus fileanme into this UITexture, centred and
 * pixel-perfect.
 */
using UnityEngine;

public class UIBuildImage : MonoBehaviour
{	
	public string fileanme = string.Empty;
	
	void Start ()
	{
		var u2Image = GetComponent<UITexture>();
		u2Image.mainTexture = Resources.Load("Build/" + fileanme, typeof(Texture2D)) as Texture2D;
		u2Image.pivot = UIWidget.Pivot.Center;
		u2Image.MakePixelPerfect();
	}
}
