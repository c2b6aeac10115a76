/*
 * Text content for a message box. Show creates the prefab at ResourcePath as a child at the origin
 * and writes Text into its first UILabel, so Text must be set before Show.
 */
using UnityEngine;

public class UIMessageBoxTextContent : UIMessageBoxContent
{		
	protected override string defaultResourcePath {
		get {
			return "WWW/UIMessageBoxTextContent";
		}
	}
	
	public string Text;
	
	public override void Show()
	{
		var contentObject = UnityEngine.GameObject.Instantiate(Resources.Load(ResourcePath)) as GameObject;
		contentObject.transform.parent = this.transform;
		contentObject.transform.localScale = new Vector3(1f, 1f, 1f);
		contentObject.transform.localPosition = new Vector3(0f, 0f, 0f);
		contentObject.GetComponentInChildren<UILabel>().text = Text;
	}
}
