/*
 * Picks a server environment, points every server and the payment mode at it, then posts the app
 * version to the version-check endpoint. The reply decides whether the app starts at once or first
 * shows an update box. When the update is optional the box can be dismissed; in both cases,
 * closing the update web page also starts the app. StartApp wires the push, photo upload, payment
 * and app-record services to the chosen servers and moves to the AppInitial scene.
 */
using CasualLib;
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

public class UISelectServer : MonoBehaviour
{

    /// <summary>
    /// Each environment method sets all four servers before AfterSetup, because the version check
    /// and StartApp read their URLs.
    /// </summary>
    void DevServer()
    {
        PicServer.SetDev();
        OauthServer.SetDev();
        MainServer.SetDev();
        CDNServer.SetDev();

        AndroidUPPaySetup.DebugMode();
        AfterSetup();
    }


    void QAServer()
    {
        PicServer.SetQa();
        OauthServer.SetQa();
        MainServer.SetQa();
        CDNServer.SetQa();

        AndroidUPPaySetup.ReleaseMode();

        AfterSetup();
    }


    void DemoServer()
    {
        PicServer.SetDemo();
        OauthServer.SetDemo();
        MainServer.SetDemo();
        CDNServer.SetDemo();

        // On the demo servers, payment stays in debug mode only for the Dev store source.
        if (ReleaseStore.Source == "Dev")
        {
            AndroidUPPaySetup.DebugMode();
        }
        else
        {
            AndroidUPPaySetup.ReleaseMode();
        }

        AfterSetup();
    }

    void AfterSetup()
    {

        WwwTextLoader loader = WebLoader<WwwTextLoader, string, WebLoaderPoolProxy>.Create();

        loader.Setup.BaseUrl = MainServer.VersionCheck;

        loader.Setup.Post.Add("version", SystemVersion.Code());
        loader.Setup.Post.Add("platform", ReleaseStore.Source);

        loader.AddExceptionHandler<UIWwwLoaderManualRetry>();
        loader.SetLoadingSpinner(new WwwLoadingSpinner());
        loader.OnLoadedFinish += OnVersionCheckResult;
        loader.Ready();
    }

    /// <summary>
    /// A reply that doesn't parse to an object, has valid true, or carries no data object starts
    /// the app directly. For example, valid false with data is_enforced true and msg a[NewLine]b
    /// shows a forced box reading a, a line break, then b.
    /// </summary>
    void OnVersionCheckResult(string text)
    {
        var json = MiniJSON.Json.Deserialize(text) as Dictionary<string, object>;

        if (json == null)
        {
            StartApp();
        }
        else
        {
            bool valid = System.Convert.ToBoolean(json["valid"]);

            if (valid)
            {
                StartApp();
            }
            else
            {
                var data = (json.ContainsKey("data") ? json["data"] : null) as Dictionary<string, object>;

                if (data == null)
                {
                    StartApp();
                }
                else
                {
                    var forceupdate = System.Convert.ToBoolean(data["is_enforced"]);
                    ShowUIVersionCheckMessageBox(forceupdate, json["msg"].ToString().Replace("[NewLine]", "\n"));
                }
            }
        }
    }

    void ShowUIVersionCheckMessageBox(bool isForce, string msg)
    {
        UIMessageBox box = UIAlert.AddUIMessageBox();

        var mbt = box.AddContent<UIMessageBoxTextContent>();
        mbt.ResourcePath = "WWW/UIMessageBoxTextContent";
        mbt.Text = msg;

        // When the update is optional, a first button starts the app without updating; a forced
        // box has only the download button.
        if (!isForce)
        {
            var mbbutton = box.AddButton<UIMessageBoxButton>();
            mbbutton.ResourcePath = "WWW/UIMessageBoxButton";
            mbbutton.Text = "忽略";
            mbbutton.OnClick += OnIngoreClick;
        }

        var mbButton = box.AddButton<UIMessageBoxButton>();
        mbButton.ResourcePath = "WWW/UIMessageBoxButton";
        mbButton.Text = "下载";
        mbButton.OnClick += delegate
        {
            // Closing the update page starts the app, which for a forced update is the only way
            // forward.
            UIWebBrowser s = gameObject.AddComponent<UIWebBrowser>();
            s.Setup.IsWebViewShouldClose = false;
            s.OnClose += delegate
            {
                OnIngoreClick();
            };

            var q = new Dictionary<string, string>();
            q.Add("version", SystemVersion.Code());
            // Only the version name is escaped here before it joins the query string.
            q.Add("display", WWW.EscapeURL(SystemVersion.Name()));
            q.Add("platform", ReleaseStore.Source);

            s.OpenUrl(MainServer.Url + "appwebview/appUpdatePage?" + QueryString.ToString(q));
        };

        box.Show();
    }

    void OnIngoreClick()
    {
        StartApp();
    }

    void StartApp()
    {
        AndroidBaiduPushSetup.SetUrl(MainServer.PushBinding);

        // The first matching store wins, so the Shandong and Gansu keys take precedence over the
        // Dev and MeltaTo checks.
        if (ReleaseStore.IsShandong())
        {
            AndroidBaiduPushSetup.SetApiKey("YOUR_PUSH_API_KEY_SHANDONG");
        }
        else if (ReleaseStore.IsGansu())
        {
            AndroidBaiduPushSetup.SetApiKey("YOUR_PUSH_API_KEY_GANSU");
        }
        else if (ReleaseStore.IsDev())
        {
            AndroidBaiduPushSetup.SetApiKey("YOUR_PUSH_API_KEY_DEV");
        }
        else if (!ProductName.IsMeltaTo())
        {
            AndroidBaiduPushSetup.SetApiKey("YOUR_PUSH_API_KEY_DEFAULT");
        }
        else
        {
            AndroidBaiduPushSetup.SetApiKey("YOUR_PUSH_API_KEY_MELTATO");
        }

        AndroidPhotoTakerSetup.UploadUrl(MainServer.UploadUrl);

        AndroidUPPaySetup.RecharghCheckUrl(OauthServer.UPPayRecharghCheckUrl);


        AndroidAppFilter.UpdateAppRecordUrl(MainServer.Url + "lobby/UpdateAppActRecord");

        // The scene change comes last so every service URL above is set before the app moves on.
        Teleportation.Goto("AppInitial");
    }

}
