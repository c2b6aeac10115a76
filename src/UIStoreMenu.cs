/*
 * Lobby store page. It builds a grid of product items from a web-service result and records the
 * product names it has seen in PlayerPrefs under "YW.NewStoreList". It inserts header ("_y") and
 * spacer ("_z") objects so that song and story products fall into separate groups. On a purchase,
 * UpdateItemListID merges the bought IDs into the locally stored lists and posts them to the lobby
 * UpdateParentDisplayList endpoint. On success it refreshes the cached display list, removes the
 * bought item and rebuilds the tags. The first character of an item name is read as the product
 * type, and both SetTag and ChangeProductOrder depend on it.
 */
using CasualLib;
using ex2D.Detail;
using MiniJSON;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using WebService;
public class UIStoreMenu : UILobbyMenu
{
    /// <summary>
    /// Enabled only while the item count passed to ShowNoProduct is zero.
    /// </summary>
    public  UISprite                NoProductSprite;
    public  UIScrollBar             ScrollBar;
    private GameObject              _BuyingProductItem;
    /// <summary>
    /// Count of product items built by the last RefreshItem, lowered by one after each successful
    /// purchase.
    /// </summary>
    private int                     _ItemCount;
    private CUIPurchaseBuyingMessageBox     _BuyingMessageBox = null;
    private CUIPackageDetailBox             _PackageDetailBox = null;
    private float                   _StoryTagScrollValue = 0.0f;
    private static Dictionary<string,int> jp;
    string  _BuyingProductID = string.Empty;
    string  _BuyingProductPrice = string.Empty;
    string  _BuyingProductName = string.Empty;
    string  _BuyingProductItemType = string.Empty;
    string  _BuyingProductItemIDList = string.Empty;
    /// <summary>
    /// Product objects from the last RefreshItem, sorted by name. SetTag reads this list and
    /// purchases remove items from it.
    /// </summary>
    List<GameObject> StoreItemList = new List<GameObject>();
    /// <summary>
    /// Items whose name starts with "0" take this type's header in SetTag, and ChangeProductOrder
    /// switches it.
    /// </summary>
    int     OnTopProductType = 1;  //0：none,1:song,2:story  
    /// <summary>
    /// New purchases of songs and stories are recorded in the NewBuy lists of these sibling menus.
    /// </summary>
    UISongsMenu songsMenu
    {
        get { return cache.FetchSibling<UISongsMenu>("songsMenu"); }
    }
    UIStoriesMenu storiesMenu
    {
        get { return cache.FetchSibling<UIStoriesMenu>("storiesMenu"); }
    }

    void Awake(){
        PrefabName = "StoreItemPrefab";
        base.Awake();
        // Two products per row. CaculateBackgroundScale also uses this width to work out the row
        // count.
        list.maxPerLine = 2;

        // In web-store builds the whole page is deactivated; UIStoreTab opens UIChildStore
        // instead.
        if( ReleaseStore.IsWebStore() ) {
            gameObject.SetActive( false );
        }
    }

    public override void fnCallBack(CWebServiceResult result)
    {
        // Null, error, empty or "{}" results return early, so the items already shown stay as they
        // are.
        if( result == null || result.IsError ||
            result.jsonValue.ToString() == string.Empty ||
            result.jsonValue.ToString() == "{}" ){

            return;
        }

        List<object> json_value_list = result.jsonValue.GetList();
        RefreshItem( json_value_list );
    }

    public void RefreshItem(List<object> json_value_list){
        if(list == null){
            return;
        }

        // An empty or null list shows the no-product sprite and returns before ListItemClear, so
        // items already in the grid are not removed here.
        if(json_value_list == null || json_value_list.Count == 0)
        {
            ShowNoProduct( 0 );
            ItemCallBackComplete();
            return;
        }

        ListItemClear( 0 );
        int Counter = 0;
        var NewStoreListString = new CJsonValue( PlayerPrefs.GetString("YW.NewStoreList") );
        var NewStoreList = NewStoreListString.GetList();

        // Each entry must be a Dictionary<string, object> with an "Image" key; otherwise the
        // foreach cast or the indexer throws.
        foreach(Dictionary<string, object> data in json_value_list){
            if(ItemPrefab){
                GameObject go = Instantiate(ItemPrefab) as GameObject;
                if(go){
                    go.transform.parent = list.gameObject.transform;
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = Vector3.zero;
                    
                    UIButtonMessage btn = go.GetComponent<UIButtonMessage>();
                    btn.target = gameObject;

                    StorelItemAttacher attacher = go.AddComponent<StorelItemAttacher>();
                    attacher.Item = go;
                    attacher.ItemMap = data;
                    // Counter is the item's position within this batch.
                    attacher.Counter = Counter;
                    attacher.Attach();

                    UILobbyMenuItemIcon menuIcon = go.AddComponent<UILobbyMenuItemIcon>();
                    menuIcon.IconName = data["Image"].ToString();

                    go.AddComponent<UILobbyStoreMenuItemClickHandler>();

                    Counter++;
                    // The key is the part of the name after the first "_": "1_abc" gives "abc",
                    // and a name without "_" gives IndexOf -1 + 1 = 0, so the whole name is used.
                    string name = go.name.Substring(go.name.IndexOf("_")+1);

                    if (!NewStoreList.Contains(name)){
                        NewStoreList.Add(name);
                    }
                }
           }
       }

        // Counter counts only prefabs that were actually instantiated, so it can be lower than the
        // entry count.
        _ItemCount = Counter;
        CaculateBackgroundScale( Counter );
        ShowNoProduct( Counter );

        string NewStoreListJson = Json.Serialize(NewStoreList);
        PlayerPrefs.SetString("YW.NewStoreList", NewStoreListJson);

        list.Reposition();
        StoreItemList.Clear();
        // Setting transform.parent makes a child the last sibling, so the last Counter children
        // are the items built in this pass.
        for (int i = list.transform.childCount - Counter;i < list.transform.childCount;i++)
        {
            StoreItemList.Add(list.transform.GetChild(i).gameObject);
        }
        // Sorting by name puts items with the same leading type digit next to each other, which
        // SetTag needs in order to group them.
        StoreItemList.Sort(SortByName);
        SetTag(StoreItemList);
        ItemCallBackComplete();
    }
    int SortByName(GameObject a, GameObject b)
    {
        return string.Compare(a.name, b.name);
    }
    /// <summary>
    /// The height is 330 for one row plus 290 per extra row, where rows is count / maxPerLine
    /// rounded up. With 5 items and 2 per line: 5 % 2 &gt; 0 gives 0, plus 5 / 2 gives 2, so the
    /// height is 910. With 4 items: -1 + 2 = 1, so the height is 620. At 2 items or fewer the
    /// background is left unchanged.
    /// </summary>
    void CaculateBackgroundScale(int ItemCount){
        if (ItemCount > list.maxPerLine)
        {
            int multiple = (ItemCount % list.maxPerLine > 0)?0:-1;
            multiple += (ItemCount/list.maxPerLine);
            var bground = gameObject.transform.FindChild("Background");
            bground.localScale = new Vector3(bground.localScale.x,
                330 + 290 * multiple);
        }
    }

    /// <summary>
    /// Adds the selected item's IDs to the stored list that matches its type ("game", "song" or
    /// "story") and the product ID to the purchase list. It then posts them and handles the server
    /// reply. Any other ItemType adds no IDs and sends only the purchase data.
    /// </summary>
    public void UpdateItemListID(GameObject selectedItem)
    {
        StorelItemAttacher attacher = selectedItem.GetComponent<StorelItemAttacher>();
        string ProductID = attacher.ProductID;
        string ItemType = attacher.ItemType;
        string tmpItemID = string.Empty;
        if (attacher.IsPackage)
        {
            tmpItemID = attacher.ItemIDList;
        }
        else
        {
            tmpItemID = attacher.ItemID;
        }
        var classroomListString = new CJsonValue(PlayerPrefs.GetString("YW.ClassroomList"));
        var songListString = new CJsonValue(PlayerPrefs.GetString("YW.SongList"));
        var storyListString = new CJsonValue(PlayerPrefs.GetString("YW.StoryList"));
        var purchaseListString = new CJsonValue(PlayerPrefs.GetString("YW.PurchaseList"));
        var classrooms = classroomListString.GetList();
        var songs = songListString.GetList();
        var stories = storyListString.GetList();
        var purchaseLists = purchaseListString.GetList();
        // These lists are cleared first so that they hold only the new IDs from this purchase.
        songsMenu.NewBuySongList.Clear();
        storiesMenu.NewBuyStoryList.Clear();
        // A package's list "a,b" gives two IDs; a single ID gives an array of one.
        string[] itemIDList = tmpItemID.Split(',');
        foreach (var item in itemIDList)
        {
            if (ItemType == "game")
            {
                if (!classrooms.Contains(item))
                {
                    // Each ID that is not yet stored flags Lobby to append that item type.
                    Lobby.SetNeedAppend(EItemType.classroom);
                    classrooms.Add(item);
                }
            }
            else if (ItemType == "song")
            {
                if (!songs.Contains(item))
                {
                    Lobby.SetNeedAppend(EItemType.song);
                    songs.Add(item);
                    songsMenu.NewBuySongList.Add(item);
                }
            }
            else if (ItemType == "story")
            {
                if (!stories.Contains(item))
                {
                    Lobby.SetNeedAppend(EItemType.story);
                    stories.Add(item);
                    storiesMenu.NewBuyStoryList.Add(item);
                }
            }
        }
        // The product ID is added only once, however many times it is bought.
        if (!purchaseLists.Contains(ProductID))
        {
            purchaseLists.Add(ProductID);
            Lobby.SetNeedAppend(EItemType.store);
        }
        // Only the list for the bought type goes into params, along with the purchase list,
        // member, product and buy type.
        Dictionary<string, string> param = new Dictionary<string, string>();
        if (ItemType == "game")
        {
            string ClassroomListID = Json.Serialize(classrooms);
            param.Add("ClassroomListID", ClassroomListID);
        }
        else if (ItemType == "song")
        {
            string SingListID = Json.Serialize(songs);
            param.Add("SongListID", SingListID);
        }
        else if (ItemType == "story")
        {
            string StoryListID = Json.Serialize(stories);
            param.Add("StoryListID", StoryListID);
        }
        string PurchaseListID = Json.Serialize(purchaseLists);
        param.Add("PurchaseListID", PurchaseListID);
        param.Add("MemberID", PlayerPropertiy.UserId);
        param.Add("ProductID", ProductID);
        param.Add("BuyType", ItemType);
        string jsonValue = Json.Serialize(param);
        var pwwwltext = CasualLib.WebLoader<WwwTextLoader, string, WebLoaderPoolProxy>.Create();
        pwwwltext.Setup.BaseUrl = MainServer.Url + "lobby/UpdateParentDisplayList";
        pwwwltext.Setup.Post.Add("platform", ReleaseStore.Source );
        // The extra "contentmode" field is sent only for these two release stores.
        if (ReleaseStore.IsShandong() || ReleaseStore.IsGansu()) {
            pwwwltext.Setup.Post.Add("contentmode", "MS");
        }
        pwwwltext.Setup.Post.Add("params", Json.Serialize(param));
        // Runs when the request finishes. OnReceiveBuyingFinishNotify is broadcast to this object
        // and its children whatever the result. The exact text "Not Enough StartPoint" is treated
        // as a failure, and anything else as success.
        pwwwltext.OnLoadedFinish += (string result) =>
        {
            BroadcastMessage("OnReceiveBuyingFinishNotify");
            if (result == "Not Enough StartPoint")
            {
                // A nonzero StartPrice gives a box whose button opens MainServer.HowToLearnUrl in
                // a new UIWebBrowser object. Otherwise the button calls Lobby.OnRechargeClick.
                // Both buttons destroy the box.
                if (attacher.StartPrice != "0") {
                    var msgbox = UIAlert.AddUIMessageBox("WWW/UIMessageBox");

                    var textContent = msgbox.AddContent<UIMessageBoxTextContent>();
                    textContent.ResourcePath = "WWW/UIMessageBoxTextContent";
                    textContent.Text = "您的星点不足，请宝贝在乐学堂中努力学习\n完成知识点，赚取更多的星点吧！";

                    var moreawards = msgbox.AddButton<UIMessageBoxButton>();
                    moreawards.ResourcePath = "WWW/UIMessageBoxButton";
                    moreawards.Text = "如何获取更多";
                    moreawards.OnClick += delegate
                    {
                        var gameObject = new GameObject();
                        var browser = gameObject.AddComponent<UIWebBrowser>();
                        browser.OpenUrl(MainServer.HowToLearnUrl);
                        GameObject.Destroy(msgbox.gameObject);
                    };
                    msgbox.Show();
                }
                else {
                    var msgbox = UIAlert.AddUIMessageBox("WWW/UIMessageBox");

                    var textContent = msgbox.AddContent<UIMessageBoxTextContent>();
                    textContent.ResourcePath = "WWW/UIMessageBoxTextContent";
                    textContent.Text = "余额不足";

                    var moreawards = msgbox.AddButton<UIMessageBoxButton>();
                    moreawards.ResourcePath = "WWW/UIMessageBoxButton";
                    moreawards.Text = "充值";
                    moreawards.OnClick += delegate
                    {
                        Lobby.OnRechargeClick();
                        GameObject.Destroy(msgbox.gameObject);
                    };
                    msgbox.setup.Scale = 1.2f;
                    msgbox.Show();
                }
            }
            else
            {
                var msgbox = UIAlert.AddUIMessageBox("WWW/UIMessageBox");
                var textContent = msgbox.AddContent<UIMessageBoxTextContent>();
                textContent.ResourcePath = "WWW/UIMessageBoxTextContent";
                textContent.Text = "购买成功";
                
                // Local state is updated only when the success box is closed, not when the reply
                // arrives.
                msgbox.OnCloseClick += delegate
                {
                    PlayerPrefs.SetString("YW.PurchaseList", PurchaseListID);

                    // Rewrites the in-memory cached ParentDisplayListAllUrl response. For song or
                    // story, that list is replaced by the parsed server result. The first
                    // PurchaseList entry with this ProductID is removed, and the data is written
                    // back so later reads see the purchase.
                    var listJson = WebLoaderMemoryCache<string>.Get(MainServer.ParentDisplayListAllUrl);
                    var data = MiniJSON.Json.Deserialize(listJson) as Dictionary<string, object>;
                    switch (ItemType)
                    {
                        case "song":
                            data["SongList"] = MiniJSON.Json.Deserialize(result);
                            break;
                        case "story":
                            data["StoryList"] = MiniJSON.Json.Deserialize(result);
                            break;
                    }
                    var purchaseList = (List<object>)data["PurchaseList"];
                    foreach (var child in purchaseList)
                    {
                        Dictionary<string, object> child_d = (Dictionary<string, object>)(child);
                        if (child_d["ProductID"].ToString() == ProductID)
                        {
                            purchaseList.Remove(child);
                            // The loop breaks right after Remove, so enumeration does not continue
                            // over the changed list.
                            break;
                        }
                    }
                    string newListJson = Json.Serialize(data);
                    WebLoaderMemoryCache<string>.Set(MainServer.ParentDisplayListAllUrl, Json.Serialize(data));

                    Lobby.SetItemForStore( Json.Deserialize(result) as List<object>, ItemType );

                    Lobby.Money.Reload();

                    // DestroyImmediate removes the item at once, so Reposition lays out the grid
                    // without it. The tags are then cleared and rebuilt from the shortened list.
                    DestroyImmediate(selectedItem);
                    list.Reposition();
                    StoreItemList.Remove(selectedItem);
                    ListTagClear();
                    SetTag(StoreItemList);
                    _ItemCount --;
                    // Once the last product is bought, the count reaches zero and the no-product
                    // sprite appears.
                    ShowNoProduct( _ItemCount );
                };
                msgbox.setup.Scale = 1.4f;
                msgbox.Show();
            }
        };
        pwwwltext.Ready();
    }

    void ShowNoProduct( int ItemCount ){
        NoProductSprite.enabled = ItemCount == 0;
    }

    public void Recharge(ResultPacket resultOK){
        // Only m_id 1 opens recharge; any other value is just logged.
        if(resultOK.m_id == 1){
            Debug.Log("OKOK");
            Lobby.OnRechargeClick();
        }else{
            Debug.Log("DAMEDAME");
        }
    }

    /// <summary>
    /// Walks the sorted items with i counting slots in cycles of 8. The first item of a group
    /// leaves i at 8k+1, and the next one adds "_z" spacers up to the following multiple of 8. When
    /// the type digit changes, the previous group is padded to a multiple of 8, then a header "_y"
    /// and a spacer are added. For "1_a","1_b","1_c","2_d": a gives i=1; b pads to 8 with 6
    /// spacers; c gives 9; d pads to 16 with 7 spacers, adds a story header and gives 17; 7
    /// trailing spacers follow.
    /// </summary>
    void SetTag(List<GameObject> StoreItemList)
    {
        int i = 0;//標籤數
        string NowTag = string.Empty;
        foreach (GameObject Item in StoreItemList)
        {
            if (i == 0)
            {
                GameObject tag = null;
                // Convert.ToInt32 throws FormatException if a name starts with a non-digit. For
                // "0" items the header follows OnTopProductType. Any other digit, or a top type
                // that is neither 1 nor 2, gets no header but still gets the spacer.
                if(Convert.ToInt32(Item.name.Substring(0, 1)) == 1)
                {
                    tag = Resources.Load("AssetBundle/UIContentItem/SongTag") as GameObject;
                }
                else if (Convert.ToInt32(Item.name.Substring(0, 1)) == 2)
                {
                    tag = Resources.Load("AssetBundle/UIContentItem/StoryTag") as GameObject;
                }
                else if (Convert.ToInt32(Item.name.Substring(0, 1)) == 0)
                {
                    if (OnTopProductType == 1)
                    {
                        tag = Resources.Load("AssetBundle/UIContentItem/SongTag") as GameObject;
                    }
                    else if (OnTopProductType == 2)
                    {
                        tag = Resources.Load("AssetBundle/UIContentItem/StoryTag") as GameObject;
                    }
                }
                if (tag)
                {
                    GameObject child1 = Instantiate(tag) as GameObject;
                    child1.name = Item.name.Substring(0, 1) +"-"+ Item.name + "_y";
                    child1.transform.parent = list.gameObject.transform;
                    child1.transform.localScale = Vector3.one;
                    child1.transform.localPosition = Vector3.zero;
                }
                GameObject child2 = new GameObject();
                child2.name = Item.name.Substring(0, 1) + "-" + Item.name + "_z";
                child2.transform.parent = list.gameObject.transform;
            }
            else if (NowTag.Substring(0, 1) != Item.name.Substring(0, 1))
            {
                while (i % 8 != 0)
                {
                    i++;
                    GameObject child = new GameObject();
                    child.name = NowTag + "_z";
                    child.transform.parent = list.gameObject.transform;

                }

                // On a type change, "1" loads SongTag and every other digit loads StoryTag.
                GameObject tag = Resources.Load(Item.name.Substring(0, 1) == "1" ? "AssetBundle/UIContentItem/SongTag" : "AssetBundle/UIContentItem/StoryTag") as GameObject;
                if (tag)
                {
                    GameObject child1 = Instantiate(tag) as GameObject;
                    child1.name = Item.name.Substring(0, 1) + "-" + Item.name + "_y";
                    child1.transform.parent = list.gameObject.transform;
                    child1.transform.localScale = Vector3.one;
                    child1.transform.localPosition = Vector3.zero;
                }
                GameObject child2 = new GameObject();
                child2.name = Item.name.Substring(0, 1) + "-" + Item.name + "_z";
                child2.transform.parent = list.gameObject.transform;
            }
            i++;
            while (i % 8 != 0 && i % 8 != 1)
            {
                i++;
                GameObject child = new GameObject();
                child.name = Item.name + "_z";
                child.transform.parent = list.gameObject.transform;
            }

            NowTag = Item.name;
        }
        // A trailing group that ended on a lone item is padded with 7 spacers to close its cycle
        // of 8.
        if (i % 8 == 1)
        {
            for (int j = 0;j < 7;j ++)
            {
                GameObject child = new GameObject();
                child.name = NowTag + "_z";
                child.transform.parent = list.gameObject.transform;
            }
        }

        list.Reposition();
    }
    /// <summary>
    /// Removes every child whose name ends in "y" or "z", which includes all headers and spacers
    /// made by SetTag. The children are collected first and destroyed in a second pass, because
    /// destroying them inside the index loop would shift indices and childCount.
    /// </summary>
    void ListTagClear()
    {
        List<GameObject> TagList = new List<GameObject>();
        for (int i = 0; i < list.transform.childCount; i++)
        {
            GameObject Item = list.transform.GetChild(i).gameObject;
            string TagType = Item.name.Substring(Item.name.Length-1);
            if (TagType == "y" || TagType == "z")
            {
                TagList.Add(Item);
            }
        }

        foreach (GameObject Item in TagList)
        {
            DestroyImmediate(Item);
        }

        list.Reposition();
    }

    /// <summary>
    /// Swaps which type uses the "0-" prefix. With the top type at 1 and a switch to 2, "0-x"
    /// becomes "1-x", then "2-y" becomes "0-y". The order matters: reversing the two Replace calls
    /// would turn the new "0-" names straight back. Replace changes every match anywhere in a name,
    /// and a call with the current type does nothing.
    /// </summary>
    public void ChangeProductOrder(int iProductType)
    {
        if (OnTopProductType != iProductType)
        {
            string StartTypeID = OnTopProductType.ToString();
            string EndTypeID = iProductType.ToString();
            for (int i = 0;i < list.transform.childCount;i++)
            {
                list.transform.GetChild(i).name = list.transform.GetChild(i).name.Replace("0-", OnTopProductType + "-");
                list.transform.GetChild(i).name = list.transform.GetChild(i).name.Replace(EndTypeID + "-", "0-");
            }
            OnTopProductType = iProductType;
            list.Reposition();
        }
    }
}
