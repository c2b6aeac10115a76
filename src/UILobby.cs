/*
 * Drives the lobby screen and feeds data to its child menus. Awake links the PlayerMoney load
 * events to the star-point display, wipes stored preferences once if PlayerPrefsClear is set, and
 * syncs the sound checkbox and store tab. Start loads quiz and money data, then requests the
 * parent display list; the JSON callback hands the song, story, pre-test, store and app lists to
 * the child menus. SetItemForStore refreshes one menu and arms a flag that Update checks each
 * frame; once the classroom, song and story menus all report IsSetItemComplete, AutoClick clicks
 * the newly bought items. The back key and close button leave for account selection or LevelEarth.
 */
using System.Collections;
using System.Collections.Generic;
using CasualLib;
using UnityEngine;
using System;
using MiniJSON;

[RequireComponent(typeof(UIFlowRecharge))]
[RequireComponent(typeof(PlayerMoney))]
public class UILobby : GameBehaviour
{
    /// <summary>
    /// While true, both Awake and Update wipe every PlayerPrefs key and then reset the flag, so
    /// setting it true again later causes one more wipe on the next frame.
    /// </summary>
    public bool PlayerPrefsClear = true;
    public UICheckbox StoreTab;
    public UICheckbox SoundCheckBox;
    public string FileName = string.Empty;
    public string GetFileName = string.Empty;
    DateTime StartTime = System.DateTime.Now;
    /// <summary>
    /// Set by SetItemForStore and consumed in Update; it stays armed until all three menus report
    /// completion and is cleared before AutoClick starts, so the coroutine runs once per arming.
    /// </summary>
    bool IsTriggerAllSetItemComplete = false;
    /// <summary>
    /// The three menus are looked up by child name through the cache on every access.
    /// </summary>
    UIClassroomMenu classroomMenu { get { return cache.FetchChild<UIClassroomMenu>("classroomMenu"); } }
    UISongsMenu songsMenu { get { return cache.FetchChild<UISongsMenu>("songsMenu"); } }
    UIStoriesMenu storiesMenu { get { return cache.FetchChild<UIStoriesMenu>("storiesMenu"); } }
    
    public PlayerMoney Money { get { return GetComponent<PlayerMoney>(); } }
    UIStarPoint _starPoint;
    public UIStarPoint starPoint
    {
        get
        {
            // Found with a scene-wide search on first use, then kept for later calls.
            if (_starPoint == null)
            {
                _starPoint = FindObjectOfType<UIStarPoint>();
            }
            return _starPoint;
        }
    }

    void Awake()
    {
        // The star and coin values arrive already loaded and go straight to the display; while a
        // load is running, both fields show placeholder text instead.
        Money.OnLoadedFinish += (star, uCoin) =>
            {
                starPoint.OnRefresh(star, uCoin);
            };

        Money.OnStartedLoad += () =>
        {
            starPoint.OnRefresh("载入中", "载入中");
        };

        if (PlayerPrefsClear)
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefsClear = false;
        }

        // Seeds the checkbox from the current music state so the toggle matches what is playing.
        SoundCheckBox.startsChecked = BackgroundMusicController.IsOn;

        // In web-store builds the store tab is disabled, and the add buttons open UIChildStore
        // instead (see OnSongAddButtonClicked).
        if (ReleaseStore.IsWebStore())
        {
            StoreTab.enabled = false;
        }

    }

    void Start()
    {
        // Quiz data and money load first, then the display list is requested, and OnXClick is
        // pushed so the back key returns from the lobby.
        QuizSaveData.InitialAll();
        Money.Load();
        GetParentDisplayList();
        UIBackKey.Push(OnXClick);

        // Spawns the shared background prefab and tells it to use the lobby background.
        GameObject TempBG = Instantiate(Resources.Load("UIRootBackground")) as GameObject;
        TempBG.GetComponentInChildren<UIBackground>().DefaultName = "LobbyBackground";
    }

    void Update()
    {
        if (PlayerPrefsClear)
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefsClear = false;
        }

        // Each menu's IsSetItemComplete is cleared by UILobbyMenu.SetItem when its request starts
        // and set again when the result has been applied.
        if (IsTriggerAllSetItemComplete && classroomMenu.IsSetItemComplete && songsMenu.IsSetItemComplete && storiesMenu.IsSetItemComplete)
        {
            IsTriggerAllSetItemComplete = false;
            StartCoroutine(AutoClick());
        }
    }

    /// <summary>
    /// Refetches money and the display list without clearing the menus; the song menu skips items
    /// already in its grid.
    /// </summary>
    public void Reload()
    {
        Money.Reload();
        GetParentDisplayList();
    }

    /// <summary>
    /// Sends OnClick to each newly bought song item, then each story item, yielding one frame
    /// between clicks so each click is handled before the next. Both lists are cleared afterward so
    /// a later arming does not click them again.
    /// </summary>
    IEnumerator AutoClick()
    {
        foreach (GameObject Item in songsMenu.NewBuySongItemList)
        {
            Item.SendMessage("OnClick");
            yield return null;
        }
        songsMenu.NewBuySongItemList.Clear();

        foreach (GameObject Item in storiesMenu.NewBuyStoryItemList)
        {
            Item.SendMessage("OnClick");
            yield return null;
        }
        storiesMenu.NewBuyStoryItemList.Clear();
    }

    void GetParentDisplayList()
    {
        // The loader raises OnLoadedFinish with the response text, which ParentDisplayCallBack
        // handles.
        var loader = WwwTextLoader.MediaLoader();
        loader.OnLoadedFinish += ParentDisplayCallBack;
        loader.Ready();
    }

    void ParentDisplayCallBack(string result)
    {
        // The response can arrive after the lobby was destroyed; Unity's overloaded equality makes
        // a destroyed component compare equal to null, so the handler stops there.
        if(this == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(result))
        {
            return;
        }

        // Every key is read with the indexer, so the response must contain all eight keys or a
        // KeyNotFoundException is thrown. Each value is later cast to List<object>, which is how
        // MiniJSON returns JSON arrays.
        Dictionary<string, object> ResultDictionaryJsonValue = Json.Deserialize(result) as Dictionary<string, object>;
        object SongList = ResultDictionaryJsonValue["SongList"];
        object StoryList = ResultDictionaryJsonValue["StoryList"];
        object QuizGameList = ResultDictionaryJsonValue["QuizGameList"];
        object AppList = ResultDictionaryJsonValue["AppList"];
        object PurchaseList = ResultDictionaryJsonValue["PurchaseList"];
        object BuyedPurchaseList = ResultDictionaryJsonValue["BuyedPurchaseList"];
        object DeletedSongAndStoryList = ResultDictionaryJsonValue["DeletedSongAndStoryList"];
        //加入預備測驗
        object PreTestList= ResultDictionaryJsonValue["ChildPreTestList"];
        // The bought purchases are turned back into JSON text and stored under YW.PurchaseList.
        string strBuyedPurchaseList = MiniJSON.Json.Serialize(BuyedPurchaseList);
        PlayerPrefs.SetString("YW.PurchaseList", strBuyedPurchaseList);
        //假如中國移的話則不需要出現pretest 的表列
        if (!ProductName.IsMeltaTo())
            classroomMenu.RefreshPreTestItem((List<object>)PreTestList);
        // The song and story menus get the same deleted list, and each matches its own item IDs
        // against it.
        songsMenu.RefreshItem((List<object>)SongList, (List<object>)DeletedSongAndStoryList);
        storiesMenu.RefreshItem((List<object>)StoryList, (List<object>)DeletedSongAndStoryList);
        // Every store menu and every app menu under the lobby receives the same list.
        foreach (UIStoreMenu storeMenu in GetComponentsInChildren<UIStoreMenu>())
            storeMenu.RefreshItem((List<object>)PurchaseList);
        foreach (UIAppMenu appMenu in GetComponentsInChildren<UIAppMenu>())
            appMenu.RefreshItem((List<object>)AppList);
        // The stored value is a comma-separated list of child IDs, "0" when the key is absent. If
        // the current child is in it, the child is removed and the list saved back, so the
        // first-entry prompt shows once per child; for example "12,34" with ChildId "34" becomes
        // "12".
        List<string> localFirstEnterLobbyChildList = new List<string>(PlayerPrefs.GetString("FirstEnterLobbyChildList", "0").Split(",".ToCharArray()));
        if (localFirstEnterLobbyChildList.Contains(PlayerPropertiy.ChildId))
        {
            localFirstEnterLobbyChildList.Remove(PlayerPropertiy.ChildId);
            PlayerPrefs.SetString("FirstEnterLobbyChildList", string.Join(",", localFirstEnterLobbyChildList.ToArray()));
            // Only for this product, a large message box offers a pre-test: the first button
            // clicks the first pre-test item, and the second tells the box to close.
            if (ProductName.IsBridevel())
            {
                UIMessageBox box = UIAlert.AddUIMessageBox("WWW/UILargeMessageBox");
                UIMessageBoxTextContent textCtnt = box.AddContent<UIMessageBoxTextContent>();
                textCtnt.Text = "亲爱的家长，宝贝的账号已添加成功！\n几分钟游戏测试即可了解孩子各方面能力发展水平，\n并与全国同龄儿童对比，快让孩子来测试吧！";
                textCtnt.ResourcePath = "WWW/UIMessageBoxTextContent";
                UIMessageBoxButton btn = box.AddButton<UIMessageBoxButton>();
                btn.Text = "开始测试";
                btn.OnClick += () =>
                {
                    Game.CreateLobbyItem.FirstPreTestItem.SendMessage("OnClick");
                };
                UIMessageBoxButton btn2 = box.AddButton<UIMessageBoxButton>();
                btn2.Text = "略过测试";
                btn2.OnClick += () =>
                {
                    box.SendMessage("OnReceiveCloseClichNotify");
                };
                box.setup.Scale = 1.2f;
                box.Show();
            }
 
        }
    }

    /// <summary>
    /// Web-store builds open the song store directly; other builds check the store tab, which
    /// switches the lobby to it.
    /// </summary>
    void OnSongAddButtonClicked()
    {
        if (ReleaseStore.IsWebStore())
        {
            UIChildStore.ShowSong();            
        }
        else
        {
            StoreTab.isChecked = true;
        }
    }

    void OnStoryAddButtonClicked()
    {
        if (ReleaseStore.IsWebStore())
        {
            UIChildStore.ShowStory();            
        }
        else
        {
            StoreTab.isChecked = true;
        }
    }

    /// <summary>
    /// Store has no menu to flag, so it has no effect; the flag is consumed by UILobbyMenu.SetItem.
    /// </summary>
    public void SetNeedAppend(EItemType ItemType)
    {
        switch (ItemType)
        {
            case EItemType.classroom:
                classroomMenu.IsNeedAppend = true;
                break;
            case EItemType.song:
                songsMenu.IsNeedAppend = true;
                break;
            case EItemType.story:
                storiesMenu.IsNeedAppend = true;
                break;
            case EItemType.store:
                break;
        }
    }

    /// <summary>
    /// Returns false for store and for any value not listed.
    /// </summary>
    public bool IsNeedAppend(EItemType ItemType)
    {
        switch (ItemType)
        {
            case EItemType.classroom:
                return classroomMenu.IsNeedAppend;
            case EItemType.song:
                return songsMenu.IsNeedAppend;
            case EItemType.story:
                return storiesMenu.IsNeedAppend;
            case EItemType.store:
                break;
        }
        return false;
    }

    /// <summary>
    /// Only "song" and "story" refresh a menu, through the one-argument RefreshItem, which reuses
    /// the last deleted list; any other type still arms the auto-click trigger.
    /// </summary>
    public void SetItemForStore(List<object> ItemList, string BuyingType)
    {
        Debug.Log(ItemList.Count);
        switch (BuyingType)
        {
            case "song":
                songsMenu.RefreshItem(ItemList);
                break;
            case "story":
                storiesMenu.RefreshItem(ItemList);
                break;
        }

        IsTriggerAllSetItemComplete = true;
    }

    public void OnXClick()
    {
        GotoAccountSelect();
    }

    /// <summary>
    /// The LevelEarth version goes back to the LevelEarth scene instead of account selection.
    /// </summary>
    private void GotoAccountSelect()
    {
        if(UIPlayLearnVersion.IsLevelEarth())
        {
            Teleportation.Goto("LevelEarth");
        }
        else
        {
            Teleportation.Goto("AccountSelect");
        }
    }

    public void OnRechargeClick()
    {
        GetComponent<UIFlowRecharge>().Begin();
    }
    public void OnSoundClick(bool mChecked)
    {
        // Maps the checkbox to full volume or silence.
        BackgroundMusicController.Value = mChecked ? 1 : 0;
    }
}
