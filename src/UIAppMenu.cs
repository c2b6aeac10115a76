/*
 * Builds the lobby's app menu. Awake sets the prefab, the column count and the request body, and
 * clears the stored AppList record. fnCallBack passes the returned list to RefreshItem, which
 * appends six fixed entries and creates an item for each app ID not yet seen. For an ID already
 * seen, it renames the matching grid child instead. It then adds temp items, scales the background
 * and repositions the grid. A click clears the item's new tag and may open another app through a
 * URL scheme.
 */
using System.Collections.Generic;

using UnityEngine;

using WebService;
using CasualLib;
using MiniJSON;



public class UIAppMenu : UILobbyMenu
{
	public UIAppMenu() : base() {}
    
    void Awake()
    {
        // Assigned before base.Awake is called, so anything in the base setup that reads
        // PrefabName already sees this value.
        PrefabName = "AppItemPrefab";

        base.Awake();

        // With the banner showing, the grid has 3 items per row, otherwise 4;
        // CaculateBackgroundScale divides the item count by this value.
        list.maxPerLine = ShowBanner ? 3 : 4;
        PostJson = Json.Serialize(new Dictionary<string, string>() {
            { "ColumnName", "AppListID" },
            { "MemberID", PlayerPropertiy.UserId },
        });

        // Clearing AppList here resets the set of app IDs that RefreshItem treats as already
        // shown.
        PlayerPrefs.SetString("AppList", string.Empty);
    }
	
	/// <summary>
	/// Appends six fixed entries, App06 down to App01, after whatever the server returned. Each has
	/// the ItemID, ItemName, Image, URL and GameID keys that RefreshItem and CreateNormalItem read.
	/// The list must be non-null, since Add is called on it directly.
	/// </summary>
	public void AddFixedItem(ref List<object> json_value_list)
    {
        var app_list = new Dictionary<string, object>();
        app_list["ItemID"] = "App06";
        app_list["ItemName"] = "托克厨房";
        app_list["Image"] = "/app/pic/app_TocaKitchen.png";
        app_list["URL"] = string.Empty;
        app_list["GameID"] = "demo_500";
        json_value_list.Add(app_list);
        app_list = new Dictionary<string, object>();
        app_list["ItemID"] = "App05";
        app_list["ItemName"] = "植物大战僵尸";
        app_list["Image"] = "/app/pic/app_PlantsVsZombies.png";
        app_list["URL"] = string.Empty;
        app_list["GameID"] = "demo_400";
        json_value_list.Add(app_list);
        app_list = new Dictionary<string, object>();
        app_list["ItemID"] = "App04";
        app_list["ItemName"] = "割绳子2";
        app_list["Image"] = "/app/pic/app_CutTheRope.png";
        app_list["URL"] = string.Empty;
        app_list["GameID"] = "demo_300";
        json_value_list.Add(app_list);
        app_list = new Dictionary<string, object>();
        app_list["ItemID"] = "App03";
        app_list["ItemName"] = "宠物魔发屋";
        app_list["Image"] = "/app/pic/app_Qpet.png";
        app_list["URL"] = string.Empty;
        app_list["GameID"] = "CA081F201208";
        json_value_list.Add(app_list);
        app_list = new Dictionary<string, object>();
        app_list["ItemID"] = "App02";
        app_list["ItemName"] = "阿毛的玩具屋";
        app_list["Image"] = "/app/pic/app_PlayHouse.png";
        app_list["URL"] = string.Empty;
        app_list["GameID"] = "LO052F201208";
        json_value_list.Add(app_list);
        app_list = new Dictionary<string, object>();
        app_list["ItemID"] = "App01";
        app_list["ItemName"] = "阿毛的烘焙屋";
        app_list["Image"] = "/app/pic/app_BakeryShop.png";
        app_list["URL"] = string.Empty;
        app_list["GameID"] = "MA062F201208";
        json_value_list.Add(app_list);
    }
	

	
   /// <summary>
   /// Null, failed, empty or "{}" results return early, so no items are built and
   /// ItemCallBackComplete is not called for them.
   /// </summary>
   public override void fnCallBack(CWebServiceResult result)
    {
        if (result == null || result.IsError
            || result.jsonValue.ToString() == string.Empty || result.jsonValue.ToString() == "{}")
        {
            return;
        }

        var json_value_list = result.jsonValue.GetList();
		
		RefreshItem(json_value_list);
    }
    
    public void RefreshItem(List<object> json_value_list)
    {
        var is_add_fixed_item = true;
        if (is_add_fixed_item)
        {
            // A null server list is replaced by a new one, so the fixed entries can still be
            // appended.
            if (json_value_list == null)
            {
                json_value_list = new List<object>();
            }
            AddFixedItem(ref json_value_list);
        }

        // Counts items created or renamed in this pass; it feeds the item creator, the 999 - index
        // naming and the background scale.
        var item_index = 0;
        if (json_value_list == null || json_value_list.Count == 0)
        {
            AutoAddTempItem(ref item_index, 2, ItemPrefab, list);
            ItemCallBackComplete();
            return;
        }
        //解决道具下载后出现new标签的问题。原因是new标志根据key=AppList里存着是不是已有的App信息来决定是否显示的
        //现在在返回结果之前就更新了这个信息，回来之后显示有了也会变灰，不出现new了
        CJsonValue AppList = new CJsonValue(PlayerPrefs.GetString("AppList"));
        List<object> AppListValues = AppList.GetList();
        // Every element is cast to a string-keyed dictionary; any other element type throws
        // InvalidCastException.
        foreach (Dictionary<string, object> json_value in json_value_list)
        {
            if (ItemPrefab)
            {
                string appID = json_value["ItemID"].ToString();
                // A new ID gets a fresh item with an App-type UINewTag and joins AppItemList and
                // the seen set. A later duplicate of that ID in the same list therefore takes the
                // rename branch.
                if (!AppListValues.Contains(appID))
                {
                    GameObject obj = Instantiate(ItemPrefab) as GameObject;
                    if (obj)
                    {
                        Game.CreateLobbyItem.CreateNormalItem(json_value, list.gameObject, obj, gameObject, item_index);
                        ++item_index;
                        AppListValues.Add(appID);
                        UINewTag newTag = obj.AddComponent<UINewTag>();
                        newTag.Type = LobbyMenuItemStorage.App;
                        //添加App进列表
                        AppItemList.Add(obj);
                    }
                }
                else
                {
                    // Finds the first child whose name after the first underscore equals the ID
                    // and renames it (999 - item_index)_ID. For example, at index 2, App03 becomes
                    // 997_App03. A name without an underscore gives IndexOf -1, so the whole name
                    // is compared.
                    for (int i = 0; i < list.transform.childCount; ++i)
                    {
                        GameObject temp_obj = list.transform.GetChild(i).gameObject;
                        if (temp_obj.name.Substring(temp_obj.name.IndexOf("_") + 1) == appID)
                        {
                            temp_obj.name = (999 - item_index).ToString() + "_" + appID;
                            ++item_index;
                            break;
                        }
                    }
                }
            }
            // The seen set is written back to PlayerPrefs after every element, not once at the
            // end.
            string temp_app_data = Json.Serialize(AppListValues);
            PlayerPrefs.SetString("AppList", temp_app_data);
        }

        // The background is sized from the final count before Reposition lays out the grid.
        AutoAddTempItem(ref item_index, 1, ItemPrefab, list);
        CaculateBackgroundScale(item_index);
        list.Reposition();
        ItemCallBackComplete();
    }
    
    public override void OnClick(GameObject button)
    {
        // Every clicked button must carry a UINewTag; items built in RefreshItem get one, and
        // without it GetComponent returns null and this call throws.
        button.GetComponent<UINewTag>().OnNewItemClick();
        RunAPP(button);
    }

    /// <summary>
    /// 根据Item的个数，缩放背景
    /// </summary>
    /// <param name="ItemCount"></param>
    void CaculateBackgroundScale(int ItemCount)
    {
        // The background grows only when items exceed one row. With 4 per line, 5 items gives 0 +
        // 1 = 1 extra row, and 8 items gives -1 + 2 = 1, so the height is 355 + 300 = 655. The
        // Background child must exist, and the two-argument Vector3 sets z to 0.
        if (ItemCount > list.maxPerLine)
        {
            int plus_item_to_background = (ItemCount % list.maxPerLine > 0) ? 0 : -1;
            plus_item_to_background += ItemCount / list.maxPerLine;
            Transform _temp = gameObject.transform.FindChild("Background");
            _temp.localScale = new Vector3(_temp.localScale.x, 355 + 300 * plus_item_to_background);
        }
    }
    void RunAPP(GameObject button)
    {
        List<string> URLScheme = new List<string>() { "isbakery", "isplayhouse", "isqpet" };
        UILabel lbl = button.GetComponentInChildren<UILabel>();
        // The name after the first underscore picks the scheme: App01, App02 and App03 open the
        // first, second and third entry with "://" appended. Any other ID, including App04 to
        // App06, does nothing.
        string current_app_name = button.name.Substring(button.name.IndexOf("_") + 1);
        switch (current_app_name)
        {
            case "App01":
                Application.OpenURL(URLScheme[0] + "://");
                break;
            case "App02":
                Application.OpenURL(URLScheme[1] + "://");
                break;
            case "App03":
                Application.OpenURL(URLScheme[2] + "://");
                break;
            default:
                break;
        }
    }
}
