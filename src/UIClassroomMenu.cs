/*
 * Builds the classroom menu of pre-test items. Awake sets the prefab, columns and request body,
 * clears the stored YW.ClassroomList record and loads the pre-test prefab. RefreshPreTestItem adds
 * an Add button except on iPhone, creates one clickable item per string, and records the distinct
 * strings. It then sizes the background, lays out the grid, zeroes the scroll bar and refreshes
 * the empty tip. IsClicked is shared with the item click handlers, which use it to accept a single
 * click.
 */
using System.Collections.Generic;

using UnityEngine;

using WebService;
using CasualLib;
using MiniJSON;

using System;


public class UIClassroomMenu : UILobbyMenu {
	public UIClassroomMenu() : base() {}
	
    int _PreTestCount = 0;
    /// <summary>
    /// Set true by the classroom item click handlers on their first accepted click; while it stays
    /// true, later item clicks are ignored.
    /// </summary>
    public bool IsClicked = false;
    bool _PlayGame;

    GameObject PreTestPrefab;

    public Transform PTag;
    public GameObject Pword;

	UILobbyScrollBarControler scrollBarControler
    {
        get
        {
            return cache.FetchScene<UILobbyScrollBarControler>("scrollBarControler");
        }
    }
    
    UIClassroomEmptyTip tip
    {
        get
        {
            return cache.FetchChild<UIClassroomEmptyTip>("tip");
        }
    }

    void Awake()
    {
        PrefabName = "ClassroomItemPrefab";

        base.Awake();

        // 4 columns with the banner, 5 without; CaculateBackgroundScale divides by this value.
        list.maxPerLine = ShowBanner ? 4 : 5;

        PostJson = Json.Serialize(new Dictionary<string, string>() {
            { "ColumnName", "QuizGameListID" },
            { "MemberID", PlayerPropertiy.UserId },
        });

        PlayerPrefs.SetString("YW.ClassroomList", string.Empty);

        // If this load returns null, RefreshPreTestItem creates no items and finishes with a count
        // of 0.
        PreTestPrefab = (GameObject)Resources.Load("AssetBundle/UIContentItem/PreTestItemPrefab");
    }
	
	/// <summary>
	/// Appends four fixed game entries with empty URL and GameID after any existing entries; the
	/// list must be non-null.
	/// </summary>
	public void AddFixedItem(ref List<object> json_value_list)
    {
		var app_list = new Dictionary<string, object>();
        app_list["ItemID"] = "Game_WaterBall";
        app_list["ItemName"] = "Game_WaterBall";
        app_list["Image"] = "/app/pic/Game_XQG20005.png";
        app_list["URL"] = string.Empty;
		app_list["GameID"] = string.Empty;
        json_value_list.Add(app_list);

        app_list = new Dictionary<string, object>();
        app_list["ItemID"] = "Game_Rescue";
        app_list["ItemName"] = "Game_Rescue";
        app_list["Image"] = "/app/pic/Game_XQG20004.png";
        app_list["URL"] = string.Empty;
		app_list["GameID"] = string.Empty;
        json_value_list.Add(app_list);

        app_list = new Dictionary<string, object>();
        app_list["ItemID"] = "Game_FakeMonkey";
        app_list["ItemName"] = "Game_FakeMonkey";
        app_list["Image"] = "/app/pic/Game_XQG20002.png";
        app_list["URL"] = string.Empty;
		app_list["GameID"] = string.Empty;
        json_value_list.Add(app_list);
		
		app_list = new Dictionary<string, object>();
        app_list["ItemID"] = "Game_Valley";
        app_list["ItemName"] = "Game_Valley";
        app_list["Image"] = "/app/pic/Game_XQG20003.png";
        app_list["URL"] = string.Empty;
		app_list["GameID"] = string.Empty;
        json_value_list.Add(app_list);
    }
	
	public override void fnCallBack(CWebServiceResult result)
    {
        if (result == null || result.IsError
            || result.jsonValue.ToString() == string.Empty || result.jsonValue.ToString() == "{}")
        {
            return;
        }

        var json_value_list = result.jsonValue.GetList();
    }

    void OnAddButtonClicked()
    {
        UIChildStore.ShowPretest();
    }
    /// <summary>
    /// Elsewhere than iPhone, the Add button is parented to the grid without keeping world
    /// position. Its UIButtonMessage is pointed at this menu's OnAddButtonClicked, which opens the
    /// pre-test store.
    /// </summary>
    void SetFunctionBtn()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return;
        }
        GameObject pfSongAdd = Resources.Load("AssetBundle/UIContentItem/SongAddBtnPrefab") as GameObject;
        GameObject go = Instantiate(pfSongAdd) as GameObject;
        go.name = "1_Add";
        go.transform.SetParent(list.transform, false);
        go.transform.localScale = Vector3.one;
        UIButtonMessage uiBtnMsg = go.GetComponent<UIButtonMessage>();
        uiBtnMsg.target = gameObject;
        uiBtnMsg.functionName = "OnAddButtonClicked";
    }
    public void RefreshPreTestItem(List<object> json_value_list)
    {
        SetFunctionBtn();
        // Null and empty lists both finish with a count of 0 after the Add button is placed, so
        // the background, scroll bar and tip are still updated.
        if (json_value_list == null)
        {
            OnRefreshPreTestItemFinished(0);
            return;
        }

        if (json_value_list.Count == 0)
        {
            OnRefreshPreTestItemFinished(0);
            return;
        }

        var item_index = 0;
		
        CJsonValue GameList = new CJsonValue(PlayerPrefs.GetString("YW.ClassroomList"));
        List<object> GameListValues = GameList.GetList();

        // Each element is cast to string and used as both the item value and the icon name; a
        // non-string element throws InvalidCastException.
        foreach (string value in json_value_list)
        {
            if (PreTestPrefab)
            {
                GameObject obj = Instantiate(PreTestPrefab) as GameObject;
                Game.CreateLobbyItem.CreatePreTestItem(value, list.gameObject, obj, gameObject, item_index);
                var icon = obj.AddComponent<UILobbyMenuItemIcon>();
                icon.IconName = value;
                obj.AddComponent<UILobbyClassroomMenuItemPreTestClickHandler>();
                ++item_index;
                // Unlike the app menu, an item is created for every value, seen or not; the stored
                // list only collects the distinct values.
                if (!GameListValues.Contains(value))
                {
                    GameListValues.Add(value);
                }
            }
            string temp_app_data = Json.Serialize(GameListValues);
            PlayerPrefs.SetString("YW.ClassroomList", temp_app_data);
        }
        OnRefreshPreTestItemFinished(item_index);
    }

    /// <summary>
    /// The background is scaled from the count before ItemCallBackComplete and the grid layout. The
    /// tip is refreshed last, after the grid holds its children.
    /// </summary>
    void OnRefreshPreTestItemFinished(int itemCount)
    {
        CaculateBackgroundScale(itemCount);
        ItemCallBackComplete();
        RepositionClassoom();
        scrollBarControler.ScrollBar.barSize = 0;
        tip.Refresh();
    }

    public void ClickPretest(GameObject button)
    {
        _PlayGame = true;
    }

    public override void OnClick(GameObject button)
    {
        _PlayGame = true;
    }


    void CaculateBackgroundScale(int ItemCount)
    {
        // The background grows only beyond two rows. With 5 per line, 11 items gives -1 + 2 = 1
        // and 15 items gives -2 + 3 = 1, both a height of 600. 16 items gives -1 + 3 = 2, a height
        // of 770. The z scale is set to 0.
        if (ItemCount > list.maxPerLine*2)
        {
            int plus_item_to_background = (ItemCount % list.maxPerLine > 0) ? -1 : -2;
            plus_item_to_background += ItemCount / list.maxPerLine;
            Transform _temp = gameObject.transform.FindChild("Background");
            _temp.localScale = new Vector3(_temp.localScale.x, 430 + 170 * plus_item_to_background);
        }
    }

    void RepositionClassoom()
    {
        list.Reposition();
    }

}
