/*
 * Base for the lobby content menus. A subclass sets PrefabName before calling base Awake so the
 * matching item prefab is loaded, and overrides fnCallBack to fill its grid. SetItem runs only
 * while IsNeedAppend is set: it calls the lobby service, and when the reply arrives
 * SetItemCallBack runs fnCallBack, marks IsSetItemComplete and closes the store's buying message
 * box. Grid helpers clear children from an index, pad the grid with placeholder items and check
 * whether an item ID is already shown.
 */
using CasualLib;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using WebService;
using UnityEngine.UI;

public class UILobbyMenu : GameBehaviour
{
    /// <summary>
    /// Loaded in Awake from the AssetBundle/UIContentItem folder, using PrefabName.
    /// </summary>
    protected GameObject ItemPrefab;
    public UIGrid list;
    public bool ShowBanner = true;
    protected string PrefabName = string.Empty;
    public GameObject Banner;
    public GameObject Loading;
    public List<GameObject> ClassroomItemList = new List<GameObject>();
    /// <summary>
    /// Filled by the song menu with newly bought items and clicked then cleared by
    /// UILobby.AutoClick; the story list works the same way.
    /// </summary>
    public List<GameObject> NewBuySongItemList = new List<GameObject>();
    public List<GameObject> NewBuyStoryItemList = new List<GameObject>();
    public List<GameObject> AppItemList = new List<GameObject>();
    /// <summary>
    /// IDs matched in RefreshItem to decide which items count as newly bought.
    /// </summary>
    public List<string> NewBuySongList = new List<string>();
    public List<string> NewBuyStoryList = new List<string>();

    public string PostJson = string.Empty;
    string ServiceName = "lobby/GetParentDisplayList";
    /// <summary>
    /// Set by UILobby.SetNeedAppend; SetItem does nothing unless it is true and clears it
    /// afterward.
    /// </summary>
    public bool IsNeedAppend = false;
    /// <summary>
    /// Read by UILobby.Update to decide when to click the new items.
    /// </summary>
    public bool IsSetItemComplete = false;
    string _pressedItemID = string.Empty;

    CUIPurchaseBuyingMessageBox _BuyingMessageBoxFromStore;
    public UILobby Lobby;

    protected bool _isPress = false;
    protected float _pressTime = 0.0f;

    protected void Awake()
    {

        // PrefabName must already be set here, as UISongsMenu.Awake does before calling this.
        ItemPrefab = (GameObject)Resources.Load("AssetBundle/UIContentItem/" + PrefabName);
    }

    void Start()
    {

    }

    void Update()
    {
        
    }

    public void SetItem(CUIPurchaseBuyingMessageBox BuyingMessageBox)
    {
        if (IsNeedAppend)
        {
            if (ServiceName != string.Empty)
            {
                // Clearing this first makes UILobby's completion check wait for this response; the
                // message box is kept so the callback can close it.
                IsSetItemComplete = false;
                _BuyingMessageBoxFromStore = BuyingMessageBox;
                CWebService.RequestWithConnectUI(ServiceName, PostJson, false, SetItemCallBack);
            }
            IsNeedAppend = false;
        }
    }

    /// <summary>
    /// Hides the loading indicator, lets the subclass rebuild its items, then marks completion and
    /// destroys the buying box that started the request.
    /// </summary>
    void SetItemCallBack(CWebServiceResult result)
    {
        if (Loading.activeSelf)
        {
            Loading.SetActive(false);
        }
        fnCallBack(result);
        IsSetItemComplete = true;
        _BuyingMessageBoxFromStore.DestroyMessageBox();
    }

    public void ItemCallBackComplete()
    {
        if (Loading.activeSelf)
        {
            Loading.SetActive(false);
        }
        IsSetItemComplete = true;
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so childCount does not shrink during the loop
    /// and every child from startIndex on is removed.
    /// </summary>
    public void ListItemClear(int startIndex)
    {
        for (int i = startIndex; i < list.transform.childCount; i++)
        {
            Destroy(list.transform.GetChild(i).gameObject);
        }
    }

    public void CleanTempItem()
    {
        // Placeholders are recognised only by the name z_TempItem that AutoAddTempItem gives them.
        for (int i = 0; i < list.transform.childCount; i++)
        {
            if (list.transform.GetChild(i).name == "z_TempItem")
            {
                Destroy(list.transform.GetChild(i).gameObject);
            }
        }
    }

    public void GridRePosition()
    {
        list.Reposition();
    }

    public virtual void fnCallBack(CWebServiceResult result)
    {

    }

    public virtual void OnClick(GameObject button)
    {
        Debug.Log("ItemID is " + button.name);
    }

    /// <summary>
    /// Resets the press timer and records which item was pressed, for subclasses to use.
    /// </summary>
    public virtual void OnPress(GameObject button)
    {
        _pressTime = 0.0f;
        _pressedItemID = button.name;
        _isPress = true;
    }

    /// <summary>
    /// Pads the grid with placeholders until there are at least DefaultRow full rows and the last
    /// row is full; ItemCount is passed by ref so the caller sees the final count. With maxPerLine
    /// 4 and DefaultRow 2, a count of 5 gains 3 placeholders to reach 8, and a count of 9 gains 3
    /// to reach 12.
    /// </summary>
    public void AutoAddTempItem(ref int ItemCount, int DefaultRow, GameObject ItemPrefabm, UIGrid List)
    {
        if (List == null)
        {
            return;
        }
        
        // Old placeholders are removed first so repeated calls do not pile them up.
        CleanTempItem();
        while (ItemCount < List.maxPerLine * DefaultRow || ItemCount % List.maxPerLine != 0)
        {
            GameObject ItemObj = Instantiate(ItemPrefabm) as GameObject;
            if (ItemObj)
            {
                ItemObj.name = "z_TempItem";
                ItemObj.transform.parent = List.transform;
                ItemObj.transform.localScale = Vector3.one;
                ItemObj.transform.localPosition = Vector3.zero;

                // Each placeholder shows only its Prepare marker, takes no clicks, and hides its
                // background and loading circle.
                ItemObj.transform.FindChild("New").gameObject.SetActive(false);
                ItemObj.transform.FindChild("Prepare").gameObject.SetActive(true);
                ItemObj.GetComponent<UIButtonMessage>().enabled = false;

                Transform BG = ItemObj.transform.FindChild("BG");
                Transform LoadingCircle = ItemObj.transform.FindChild("LoadingCircle");
                if (BG)
                {
                    BG.gameObject.SetActive(false);
                }
                if (LoadingCircle)
                {
                    LoadingCircle.gameObject.SetActive(false);
                }
            }

            ItemCount++;
        }
    }

    /// <summary>
    /// Needs a child named 0_PlayAll with BG and PlayAll sprites, as UISongsMenu.SetFunctionBtn
    /// creates.
    /// </summary>
    protected void SetPlayBtnAlpha(float Alpha)
    {
        Transform PlayBtn = list.transform.FindChild("0_PlayAll");
        UISprite BG = PlayBtn.FindChild("BG").gameObject.GetComponent<UISprite>();
        UISprite LabelPlayAll = PlayBtn.FindChild("PlayAll").gameObject.GetComponent<UISprite>();
        BG.alpha = Alpha;
        LabelPlayAll.alpha = Alpha;
    }

    /// <summary>
    /// Compares the part of each item ID after the first underscore with itemID, so "song_123"
    /// matches "123"; an ID with no underscore gives IndexOf -1 and is compared whole.
    /// </summary>
    protected bool IsInChildren(string itemID)
    {
        foreach (UIFileName FileItem in list.GetComponentsInChildren<UIFileName>())
        {
            if (FileItem.ItemId().Substring(FileItem.ItemId().IndexOf("_") + 1) == itemID)
            {
                return true;
            }
        }
        return false;
    }
}
