/*
 * Returns the label's media short name through MediaNameReslove, and the GameObject name as the
 * item id.
 */
using UnityEngine;

public class UIFileName : MonoBehaviour
{
	public UILabel FileLabel;
	
	public string GetFileName()
	{
		var reslove = new MediaNameReslove(FileLabel.text);
		return reslove.UidShortName();
	}
	
	public string ItemId()
	{
		return name;
	}
}
