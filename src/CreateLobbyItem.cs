/*
 * Puts a new tile into a lobby menu's grid: the tile is named "<index>_<ItemID>" (the menus and tags
 * read the id after "_"; a deleted media tile gets "y-" first, so it sorts last), its button sends
 * OnClick(tile) to the menu, and it gets the "new" tag of its menu's kind. FirstPreTestItem is the
 * first pretest tile made, which the first lobby visit offers to start.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	public static class CreateLobbyItem
	{
		public static GameObject FirstPreTestItem;

		public static void CreatePreTestItem(string examId, GameObject list, GameObject item, GameObject menu, int index)
		{
			Place(list, item, menu, index + "_" + examId);
			item.transform.FindChild("GameID").GetComponent<UILabel>().text = examId;
			item.AddComponent<UINewTag>().Type = LobbyMenuItemStorage.Classroom;
			if (index == 0) {
				FirstPreTestItem = item;
			}
		}

		public static void CreateMovieItem(Dictionary<string, object> data, GameObject list, GameObject item, GameObject menu, int index, bool isDeleted)
		{
			Place(list, item, menu, (isDeleted ? "y-" : "") + index + "_" + data["ItemID"]);
			item.transform.FindChild("Deleted").gameObject.SetActive(isDeleted);
			UILabel fileLabel = item.transform.FindChild("filename").GetComponent<UILabel>();
			fileLabel.text = data["URL"].ToString();
			item.AddComponent<UIFileName>().FileLabel = fileLabel;
			bool isStory = menu.GetComponent<UIStoriesMenu>() != null;
			item.AddComponent<UINewTag>().Type = isStory ? LobbyMenuItemStorage.Story : LobbyMenuItemStorage.Song;
		}

		public static void CreateNormalItem(Dictionary<string, object> data, GameObject list, GameObject item, GameObject menu, int index)
		{
			Place(list, item, menu, index + "_" + data["ItemID"]);
			item.GetComponentInChildren<UILabel>().text = data["ItemName"].ToString();
		}

		static void Place(GameObject list, GameObject item, GameObject menu, string name)
		{
			item.name = name;
			item.transform.parent = list.transform;
			item.transform.localScale = Vector3.one;
			item.transform.localPosition = Vector3.zero;
			UIButtonMessage button = item.GetComponent<UIButtonMessage>();
			button.target = menu;
			button.functionName = "OnClick";
		}
	}
}
