/*
 * Add-child flow: the child lock must be passed first, and trial accounts must then register
 * before the add-child web page opens. Closing that page drops the cached child list and textures
 * and asks this object to restart, so the list is fetched again.
 */
using UnityEngine;
using CasualLib;

public class UIFlowAddChild : UIFlowChildLock
{
    public void Begin()
    {
        this.GenUILock("OnReceiveAddChildValidChildLockNotify");
    }

    private void OnReceiveAddChildValidChildLockNotify()
    {
        if (PlayerPrefs.GetString("IsInTrial") == "1")
        {
            var trialMessageBox = UIAlert.AddUIMessageBox("WWW/UIInTrialMessageBox") as UIInTrialMessageBox;
            trialMessageBox.OnRegisterSuccess += ShowUIAddChild;
            trialMessageBox.Show();
            return;
        }
        ShowUIAddChild();
    }

    private void ShowUIAddChild()
    {        
        var go = new GameObject("AddChild");
        var comp = go.AddComponent<UIAddChild>();
        comp.OnFinish += () => { 
            WebLoaderMemoryCache<string>.Remove(MainServer.QueryChildListUrl);
            WebLoaderMemoryCache<Texture2D>.Clear();
            SendMessage("OnReceiveRestartNotifty");
        };
    }
}
