/*
 * Parent-center flow: after the child lock is passed, it opens UIParentCenter and listens to it. A
 * child-list refresh clears the list and texture caches and restarts this object. A finished
 * recharge posts the order id to the billing query and shows the reply. Closing that reply plays
 * the star animation and reloads the player's money.
 */
using UnityEngine;
using CasualLib;

public class UIFlowParentCenter : UIFlowChildLock
{
    public void Begin()
    {
        this.GenUILock("OnReceiveParentCenterValidChildLockNotify");
    }

    private void OnReceiveParentCenterValidChildLockNotify()
    {
        ShowUIParentSenter();
    }

    private void ShowUIParentSenter()
    {        
        var go = new GameObject("ParentCenter");
        var comp = go.AddComponent<UIParentCenter>();
        
        comp.OnRefreshChildList += OnRefreshChildList;
        comp.OnFinishRecharge += AfterRecharge;
    }

    private void OnRefreshChildList()
    {
        // Both caches are cleared so the restarted list fetches names and photos again.
        WebLoaderMemoryCache<string>.Remove(MainServer.QueryChildListUrl);
        WebLoaderMemoryCache<Texture2D>.Clear();                
        SendMessage("OnReceiveRestartNotifty");
    }

    private void AfterRecharge(string orderId)
    {        
        // 做遊戲驗證
        var loader = WwwTextLoader.Create();        
        loader.Setup.BaseUrl = MainServer.BillingQuery;        
        loader.Setup.Post.Add("orderId", orderId);                                    
        loader.SetLoadingSpinner(new WwwLoadingSpinner());        
        loader.OnLoadedFinish += AfterVaild;
        loader.Ready();
    }

    private void AfterVaild(string content)
    {
        ShowUIMessageBox(content);
    }

    private void ShowUIMessageBox(string text)
    {        
        var uiMessageBox = UIAlert.AddUIMessageBox("WWW/UIMessageBox");
        uiMessageBox.OnCloseClick += () =>
        {
            // 星星動畫
            var go = Instantiate(Resources.Load("AddStarAni")) as GameObject;
            // Parented to the UI root at its local origin with unit scale, so the animation is
            // centered in the UI.
            go.transform.parent = NGUITools.GetRoot(gameObject).transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.GetComponent<AnimationStar>().AddStarAni(36, false);

            // The cached money response is removed before Reload, the same pairing used in
            // UIParentCenter.
            WebLoaderMemoryCache<string>.Remove(MainServer.QueryMoneyUrl);
            var comp = GameObject.FindObjectOfType<PlayerMoney>();
            if (comp != null)
            {
                comp.Reload();
            }
        };
        var messageContent = uiMessageBox.AddContent<UIMessageBoxTextContent>();
        messageContent.ResourcePath = "WWW/UIMessageBoxTextContent";
        messageContent.Text = text;
        uiMessageBox.Show();        
    }
}
