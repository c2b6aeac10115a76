/*
 * Shows or hides the child "New" sprite for an item. Reflash hides it when a UIFileName is present
 * and its file is missing, and otherwise asks LobbyMenuItemStorage. Clicking hides the sprite and
 * records the click.
 */
using System;
using UnityEngine;

public class UINewTag : MonoBehaviour
{
	public string Type = string.Empty;
	
	public bool IsShow {
		get {
			return newTag.enabled;
		}
	}
	
	UISprite newTag {
		get {
			return transform.FindChild("New").gameObject.GetComponent<UISprite>();
		}
	}
	
	string fileUrl {
		get {
			var ufn = GetComponent<UIFileName>();
			if (ufn == null) {
				return null;
			}
			return ufn.FileLabel.text;
		}
	}
	
	void Start()
	{
		Reflash();
	}
	
	public void Reflash()
	{
		var fileurl = fileUrl;
		if (fileurl != null && !MediaUtility.IsFileExist(fileurl)) {
			newTag.enabled = false;
		} else {
			newTag.enabled = LobbyMenuItemStorage.IsNewItem(Type, ItemId());
		}
	}
	
	public void OnNewItemClick()
	{
		newTag.enabled = false;
		LobbyMenuItemStorage.OnNewItemClick(Type, ItemId());
	}
	
	string ItemId()
	{
		// Takes the text after the first underscore, so Story_12 gives 12. With no underscore,
		// IndexOf returns -1 and the whole name is used.
		return name.Substring(name.IndexOf("_") + 1);
	}
}
