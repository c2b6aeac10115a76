/*
 * Fills the song grid. Awake sets the prefab name before base Awake, picks 4 or 5 columns
 * depending on the banner, builds the service request body and clears the stored song list.
 * RefreshItem, called by the lobby with the parent list or by the web callback, adds the play-all
 * and add buttons once, then creates an item for each song not already shown. Each item is
 * registered with MovieManager, gets icon and media loader components and has its ID recorded in
 * YW.SongList, and newly bought songs are moved to the front. Last, the background is resized and
 * the grid repositioned.
 */
using CasualLib;
using MiniJSON;
using System.Collections.Generic;
using UnityEngine;
using WebService;

public class UISongsMenu : UILobbyMenu
{
    /// <summary>
    /// Makes SetFunctionBtn add the two buttons on the first refresh only.
    /// </summary>
    bool firstTime;
    bool isEnterScene;
    /// <summary>
    /// Kept so the one-argument RefreshItem reuses the last deleted list.
    /// </summary>
    List<object> _DeletedSongAndStoryList = new List<object>();

    void Awake()
    {
        PrefabName = "SongItemPrefab";
        base.Awake();
        list.maxPerLine = ShowBanner ? 4 : 5;
        PostJson = Json.Serialize(new Dictionary<string, string> { { "ColumnName", "SongListID" }, { "MemberID", PlayerPropertiy.UserId } });
        // Cleared on every Awake, so YW.SongList holds only the IDs added since this menu woke.
        PlayerPrefs.SetString("YW.SongList", string.Empty);

        firstTime = true;
        isEnterScene = true;
    }

    public void SetItemForDemo(Dictionary<string, string> ItemList)
    {

    }

    public override void fnCallBack(CWebServiceResult result)
    {
        // Skips error results and empty JSON, either "" or "{}".
        if (result != null && !result.IsError
            && !(result.jsonValue.ToString() == string.Empty) && !(result.jsonValue.ToString() == "{}"))
        {
            var json_value_list = result.jsonValue.GetList();
            RefreshItem(json_value_list);
        }
    }

    public void RefreshItem(List<object> json_value_list)
    {

        RefreshItem(json_value_list, _DeletedSongAndStoryList);
    }

    public void RefreshItem(List<object> json_value_list, List<object> DeletedSongAndStoryList)
    {
        _DeletedSongAndStoryList = DeletedSongAndStoryList;

        if (list == null)
        {
            return;
        }

        // In the LevelEarth version only the menu whose button has focus fills its list.
        if (LevelEarthSetting.FocusMediaButton != EItemType.song && UIPlayLearnVersion.IsLevelEarth())
        {
            return;
        }

        if (firstTime)
        {
            SetFunctionBtn();
            firstTime = false;
        }

        // Starts at 2 because children 0 and 1 are the play-all and add buttons.
        int ItemCount = 2;
        // With no songs, the menu still reports completion and the play-all button is dimmed to
        // half alpha.
        if (json_value_list == null || json_value_list.Count == 0)
        {
            ItemCallBackComplete();
            SetPlayBtnAlpha(0.5f);
            list.Reposition();
            return;
        }
        SetPlayBtnAlpha(1.0f);
        CJsonValue localSongListJsonValue = new CJsonValue(PlayerPrefs.GetString("YW.SongList"));
        List<object> localSongListStringList = localSongListJsonValue.GetList();
        NewBuySongItemList.Clear();

        // Reversed in place, so the caller's list is reversed as well.
        json_value_list.Reverse();

        // Each entry must be a dictionary with ItemID, URL and Image keys.
        foreach (Dictionary<string, object> pair in json_value_list)
        {
            if (ItemPrefab)
            {
                string ItemID = pair["ItemID"].ToString();

                string BundleURL = pair["URL"].ToString();

                // The song is registered with MovieManager even if its item already exists and is
                // skipped below.
                MovieManager.SetSingleSong(ItemID, BundleURL);

                if (IsInChildren(ItemID) == true)
                {
                    continue;
                }

                GameObject itemObj = Instantiate(ItemPrefab) as GameObject;
                if (itemObj == null)
                {
                    continue;
                }

                bool isDeleted = DeletedSongAndStoryList.Contains(ItemID);

                Game.CreateLobbyItem.CreateMovieItem(pair, list.gameObject, itemObj, this.gameObject, ItemCount, isDeleted);

                UILobbyMenuItemIcon itemIcon = itemObj.AddComponent<UILobbyMenuItemIcon>();
                itemIcon.IconName = pair["Image"].ToString();

                if (!MediaUtility.IsFileExist(BundleURL))
                {
                    itemIcon.Alpha = 0.5f;
                }
                itemObj.AddComponent<UIMediaLoader>().PartialUrl = BundleURL;
                UIMediaLoader mediaLoader = itemObj.GetComponent<UIMediaLoader>();
                mediaLoader.ItemId = ItemID;

                ItemCount++;
                localSongListStringList.Add(ItemID);
                if (NewBuySongList.Contains(ItemID))
                {
                    // Each newly bought song is placed at index 2, right after the two buttons, so
                    // each later one goes in front of the earlier ones.
                    itemObj.transform.SetSiblingIndex(2);
                    NewBuySongItemList.Add(itemObj);
                }
            }
        }

        string localSongListString = Json.Serialize(localSongListStringList);
        PlayerPrefs.SetString("YW.SongList", localSongListString);

        CaculateBackgroundScale(list.transform.childCount);
        list.Reposition();
        ItemCallBackComplete();
    }

    void PlayAll()
    {
        MovieManager.PlayAll("song");
    }

    void deleteMoviesAll()
    {
        CJsonValue localMoviesJsonValue = new CJsonValue(PlayerPrefs.GetString("SongList"));
        List<object> localMoviesJsonStringList = localMoviesJsonValue.GetList();

        // Starts at 2 to skip the two buttons and deletes the file named in each item's filename
        // label.
        for (int i = 2; i < list.transform.childCount; i++)
        {
            GameObject obj = list.transform.GetChild(i).gameObject;

            UILabel label = obj.transform.FindChild("filename").gameObject.GetComponent<UILabel>();
            string deleteFilename = label.text;
            MediaUtility.DeleteFile(deleteFilename);
        }
    }

    /// <summary>
    /// The background grows only beyond two rows, by 170 per extra row, and the count includes the
    /// two buttons. With 4 columns: 10 items give Rows -1 + 2 = 1 and height 600; 12 give -2 + 3 =
    /// 1 and 600; 13 give -1 + 3 = 2 and 770.
    /// </summary>
    void CaculateBackgroundScale(int ItemCount)
    {
        if (ItemCount > list.maxPerLine * 2)
        {
            int Rows = ItemCount % list.maxPerLine > 0 ? -1 : -2;
            Rows += ItemCount / list.maxPerLine;

            Transform background = gameObject.transform.FindChild("Background");
            background.localScale = new Vector3(background.localScale.x, 430 + (170 * Rows));
        }
    }

    void SetFunctionBtn()
    {
        // The names 0_PlayAll and 1_Add let SetPlayBtnAlpha find the play-all button; play-all
        // sends PlayAll to this menu, and add sends OnSongAddButtonClicked to the lobby.
        GameObject PlayAllBtn = Resources.Load("AssetBundle/UIContentItem/SongPlayAllBtnPrefab") as GameObject;
        if (PlayAllBtn)
        {
            GameObject PlayAllBtnObj = Instantiate(PlayAllBtn) as GameObject;
            if (PlayAllBtnObj)
            {
                PlayAllBtnObj.name = "0_PlayAll";
                PlayAllBtnObj.transform.parent = list.transform;
                PlayAllBtnObj.transform.localScale = Vector3.one;
                PlayAllBtnObj.transform.localPosition = Vector3.zero;

                UIButtonMessage buttonMessage = PlayAllBtnObj.GetComponent<UIButtonMessage>();
                buttonMessage.target = this.gameObject;
                buttonMessage.functionName = "PlayAll";
            }
        }

        GameObject AddBtn = Resources.Load("AssetBundle/UIContentItem/SongAddBtnPrefab") as GameObject;
        if (AddBtn)
        {
            GameObject AddBtnObj = Instantiate(AddBtn) as GameObject;
            if (AddBtnObj)
            {
                AddBtnObj.name = "1_Add";
                AddBtnObj.transform.parent = list.transform;
                AddBtnObj.transform.localScale = Vector3.one;
                AddBtnObj.transform.localPosition = Vector3.zero;

                UIButtonMessage buttonMessage = AddBtnObj.GetComponent<UIButtonMessage>();
                buttonMessage.target = Lobby.gameObject;
                buttonMessage.functionName = "OnSongAddButtonClicked";
            }
        }
    }
}
