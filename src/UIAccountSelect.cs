/*
 * Drives the child-account selection screen. Awake ties PlayerMoney's load events to the
 * star-point display and starts music, and Start registers the back-key handler and the
 * background. Begin fetches the child list from the server and builds the list under this object.
 * It then chains the announcements one by one, then the daily login check, which either opens the
 * login reward window or just reloads the balances. Quitting first closes any open child lock,
 * then may ask for the parent lock, then shows a confirm dialog.
 */
using UnityEngine;
using System;
using CasualLib;
using System.Collections.Generic;
using MiniJSON;
using System.Linq;

/// <summary>
/// The GetComponent calls below rely on these attributes, which make Unity add each listed
/// component when this one is added.
/// </summary>
[RequireComponent(typeof(UIFlowParentCenter))]
[RequireComponent(typeof(UIFlowRecharge))]
[RequireComponent(typeof(PlayerMoney))]
[RequireComponent(typeof(UIAccountSelectRightBottomButton))]
[RequireComponent(typeof(UIFlowAddChild))]
public class UIAccountSelect : UIFlowChildLock {
    public GameObject photoButton;
    private PlayerMoney money {
        get {
            return GetComponent<PlayerMoney>();
        }
    }
    UIStarPoint _starPoint;
    private UIStarPoint starPoint {
        get {
            // Searched in the whole scene on first use, then cached.
            if (_starPoint == null) {
                _starPoint = GameObject.FindObjectOfType<UIStarPoint>();
            }
            return _starPoint;
        }
    }

    void Awake() {
        money.OnLoadedFinish += (star, uCoin) => {
            starPoint.OnRefresh(star, uCoin);
        };
        money.OnStartedLoad += () => {
            // Shown in both the star and coin slots until the load finishes.
            starPoint.OnRefresh("载入中", "载入中");
        };
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            photoButton.SetActive(false);
        }
        MusicResource.PlayBackgroundMusic();
    }
    
    void Start() {
        // A setting of "0" lets the back key go straight to the quit flow; any other value asks
        // for the parent lock first.
        if(ParentSetting.Setup["clientparentlock"] == "0"){
            UIBackKey.Push(QuitApplication);
        }else{
            UIBackKey.Push(CheckLockAndQuit);
        }
        GameObject uiOverlay = Instantiate(Resources.Load("UIRootBackground")) as GameObject;
        UIBackground uIBackground = uiOverlay.GetComponentInChildren<UIBackground>();
        uIBackground.DefaultName ="AccountSelectBackground";
    }

    public void Begin() {
        QueryChildList();
    }

    void ShowUIConfirmQuitApplication() {
        // Text 200007 replaces 200006 when a media loader is present. The dialog's confirm action
        // runs EnterQuitApplication.
        string content = CommonData.UIContent(200006);
        if (MediaLoaderStorage.IsHaveLoader()) {
            content = CommonData.UIContent(200007);
        }
        Daemon<CUIManager>.Instance.UIDialog(transform, content, string.Empty, string.Empty, EnterQuitApplication);
    }

    void QuitApplication() {
        // GetComponents also returns this screen, since it derives from UIFlowChildLock. The first
        // one holding an open lock is closed and the back press ends there, so the confirm dialog
        // only appears when no lock is open.
        foreach (UIFlowChildLock uiFlowChildLock in GetComponents<UIFlowChildLock>()) {
            if (uiFlowChildLock.IsHasUIChildLock()) {
                uiFlowChildLock.Close();
                return;
            }
        }
        ShowUIConfirmQuitApplication();
    }

    void CheckLockAndQuit() {
        foreach (UIFlowChildLock uiFlowChildLock in GetComponents<UIFlowChildLock>()) {
            if (uiFlowChildLock.IsHasUIChildLock()) {
                uiFlowChildLock.Close();
                return;
            }
        }
        // Names ShowUIConfirmQuitApplication, the method that shows the confirm dialog.
        GenUILock("ShowUIConfirmQuitApplication");
    }

    void EnterQuitApplication() {
        // The child lock is disabled before leaving, on either exit path.
        ChildLock.Disable();
        if (ProductName.IsMeltaTo()) {
            MeltaTo.Exit();
        } else {
            Const.QuitAPP();
        }
    }

    void OnReceiveRestartNotifty() {
        // Drops every existing list so the reload below does not stack a second list over the old
        // one; EnterRegister calls this after a new registration.
        foreach (UIChildList uiChildList in GetComponentsInChildren<UIChildList>()) {
            GameObject.Destroy(uiChildList.gameObject);
        }
        GetComponent<UIAccountSelectRightBottomButton>().Initial();
        QueryChildList();
    }

    void EnterParentCenter () {
        GetComponent<UIFlowParentCenter>().Begin();
    }

    void EnterRecharge () {
        GetComponent<UIFlowRecharge>().Begin();
    }

    void EnterAddChild () {
        GetComponent<UIFlowAddChild>().Begin();
    }

    void EnterRegister() {
        GameObject gameObject = new GameObject("UIRegister");
        UIRegister uiRegister = gameObject.AddComponent<UIRegister>();
        uiRegister.OnAfterRegister += ()=> {
            OnReceiveRestartNotifty();
        };
        uiRegister.Begin();
    }
    
    private void OnChildListLoadedSuccess(string content) {
        // Unity's overloaded == is true once this component is destroyed, so a reply that arrives
        // after the screen has gone is ignored.
        if (this == null) {
            return;
        }
        Dictionary<string, object> json = Json.Deserialize(content) as Dictionary<string, object>;
        List<object> childList = json["childList"] as List<object>;
        GetComponent<UIAccountSelectRightBottomButton>().Refresh(childList.Count);
        GameObject gameObject = new GameObject("ChildList");
        UIChildList uichildlist = gameObject.AddComponent<UIChildList>();
        uichildlist.Setups = childList;
        gameObject.transform.parent = this.transform;
        gameObject.transform.localScale = new Vector3(1, 1, 1);
        gameObject.transform.localPosition = new Vector3(0, 0, -10);
        // Announcements start only once the child list exists.
        FlowAnnouncement();
    }
    
    private void QueryChildList() {
        WwwTextLoader wwwTextLoader = WebLoader<WwwTextLoader, string, WebLoaderPoolProxy>.Create();
        wwwTextLoader.Setup.BaseUrl = MainServer.QueryChildListUrl;
        wwwTextLoader.Setup.Post.Add("uid", PlayerPropertiy.UserId);
        wwwTextLoader.Setup.IsUsedMemoryCache= true;
        wwwTextLoader.AddExceptionHandler<UIWwwLoaderManualRetry>();
        wwwTextLoader.SetLoadingSpinner(new WwwLoadingSpinner());
        // All handlers are attached before Ready is called; the reply arrives later through
        // OnChildListLoadedSuccess.
        wwwTextLoader.OnLoadedFinish += OnChildListLoadedSuccess;
        wwwTextLoader.Ready();
    }

    void FlowAnnouncement() {
        if (AnnouncementSetting.IsHaveAnySetting() == false) {
            CheckLoginDays();
        } else if (AnnouncementSetting.Setup.Count >= 1) {
            AnnouncementSingleSetting singleSetting = AnnouncementSetting.Setup.First();
            UIAnnouncement uiAnnouncement = UIAlert.AddUIAnnouncement("WWW/UIAnnouncement");
            uiAnnouncement.Setup.Info = singleSetting;
            uiAnnouncement.OnCloseClick += FlowAnnouncement;
            // Image announcements get an image body, and all others get a text body.
            if (singleSetting.IsImageType()) {
                UIAnnouncementImageContent uiAnnouncementImageContent = uiAnnouncement.AddContent<UIAnnouncementImageContent>();
            } else {
                UIAnnouncementTextContent uiAnnouncementTextContent = uiAnnouncement.AddContent<UIAnnouncementTextContent>();
            }
            uiAnnouncement.Show();
            AnnouncementSetting.Setup.Remove(singleSetting);
        }
    }

    void MoneyReload() {
        money.Reload();
    }

    void CheckLoginDays() {
        string uid = PlayerPrefs.GetString("uid");
        // The server is skipped only when a server time has been stored and the saved server day,
        // today's local day of year and the last login day all match, for example all "45". The
        // empty-string result then only reloads the balances.
        if (PlayerPrefs.HasKey("ServerTime")) {
            string serverDayKey = "ServerDay" + uid;
            string lastLoginDayKey = "LastLoginDay" + uid;
            string serverDay = PlayerPrefs.GetString(serverDayKey);
            string nowDay = DateTime.Now.DayOfYear.ToString();
            string lastLoginDay = PlayerPrefs.GetString(lastLoginDayKey);
            if (serverDay == nowDay && serverDay == lastLoginDay && nowDay == lastLoginDay) {
                ShowLoginReward(string.Empty);
                return;
            }
        }
		
        // Otherwise the login is reported: the member id is sent as the JSON object {"MemberID":
        // uid} in the "params" field, and the reply goes to ShowLoginReward.
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("MemberID", uid);
        string json = Json.Serialize(dic);
        WwwTextLoader wwwTextLoader = WebLoader<WwwTextLoader, string, WebLoaderPoolProxy>.Create();
        wwwTextLoader.Setup.BaseUrl = MainServer.Url + "lobby/UpdateLoginRecord";
        wwwTextLoader.Setup.Post.Add("params", json);
        var exceptionHandler = wwwTextLoader.AddExceptionHandler<UIWwwLoaderManualRetry>();
        wwwTextLoader.OnLoadedFinish += ShowLoginReward;
        wwwTextLoader.SetLoadingSpinner(new WwwLoadingSpinner());
        wwwTextLoader.Ready();
    }

    bool IsFirstLogin() {
        return PlayerPrefs.GetString("FirstBinding", "0") == "1";
    }

    void ShowLoginReward(string result) {
        if (this == null) {
            return;
        }
        // An empty string marks the same-day path, which opens no reward window and only refreshes
        // the balances.
        if (result == string.Empty) {
            MoneyReload();
            return;
        }
        Dictionary<string, object> json = Json.Deserialize(result) as Dictionary<string, object>;
        int returnDay = Convert.ToInt32(json["ReturnDay"]);
        
        UILoginReward uiLoginReward = null;
        GameObject loginReward = Daemon<CUITool>.Instance.OpenWindow(
            "AssetBundle/Prefab/UILoginReward", gameObject, CUITool.WindowType.WT_WINODW, Vector2.zero, Vector3.one);
        // When no window opens, the day keys below are not saved, so the next check contacts the
        // server again.
        if (loginReward == null) {
            return;
        }
        uiLoginReward = loginReward.GetComponent<UILoginReward>();
        // Closing the reward plays the star animation at the UI root and reloads the balances.
        uiLoginReward.OnClose += () => {
            GameObject addStarAniPrefab = Instantiate(Resources.Load("AddStarAni")) as GameObject;
            addStarAniPrefab.transform.parent = NGUITools.GetRoot(gameObject).transform;
            addStarAniPrefab.transform.localPosition = Vector3.zero;
            addStarAniPrefab.transform.localScale = Vector3.one;
            addStarAniPrefab.GetComponent<AnimationStar>().AddStarAni(36, true);
            MoneyReload();
        };
        uiLoginReward.Prepare(returnDay);
		string serverDay= json["ServerDay"].ToString();
		string uid = PlayerPrefs.GetString("uid");
		string serverDayKey = "ServerDay" + uid;
		string lastLoginDayKey = "LastLoginDay" + uid;
        // Saving the server's day under both keys is what lets a later check on the same local day
        // skip the server call.
        PlayerPrefs.SetString(serverDayKey, serverDay);		
		PlayerPrefs.SetString(lastLoginDayKey,serverDay);
		
    }
}
