/*
 * Runs queued web loaders one at a time per channel, with each channel keeping a ready queue and a
 * loading list created in OnAwake for every enum value. AddReady queues a loader, and Update
 * starts the next one only when its channel has nothing loading and the network is reachable.
 * RemoveLoading frees the channel once the loader finishes, and loaders on different channels can
 * run at the same time. On start the pool also checks connectivity and shows a retry box or a
 * mobile-data toast.
 */
using UnityEngine;
using System.Collections;
using CasualLib;
using System;
using System.Collections.Generic;

public class WwwLoaderPool : Singleton<WwwLoaderPool>
{
    private Dictionary<WwwLoaderChnnel, Queue<WebLoader>> ready = new Dictionary<WwwLoaderChnnel, Queue<WebLoader>>();
    private Dictionary<WwwLoaderChnnel, List<WebLoader>> loading = new Dictionary<WwwLoaderChnnel, List<WebLoader>>();

    public WwwLoaderPool()
    {
    }

    public static void Attach(WebLoader loader)
    {
        // Because worldPositionStays is false, the loader keeps its local transform values under
        // the pool.
        loader.transform.SetParent(instance.transform, false);
    }

    public static void AddReady(WebLoader loader)
    {
        instance.ready[loader.Setup.Chnnel].Enqueue(loader);
        // Each queued loader also gets a WwwLoaderWriteLog component, the handler that forwards
        // exceptions to ServerLogger.
        loader.gameObject.AddComponent<WwwLoaderWriteLog>();
    }

    public static void RemoveLoading(WebLoader loader)
    {
        instance.loading[loader.Setup.Chnnel].Remove(loader);
    }

    protected override void OnAwake()
    {
        // Every channel gets its entries here; AddReady and RemoveLoading index the dictionaries
        // directly and would throw for a missing key.
        foreach (WwwLoaderChnnel item in Enum.GetValues(typeof(WwwLoaderChnnel)))
        {
            ready[item] = new Queue<WebLoader>();
        }

        foreach (WwwLoaderChnnel item in Enum.GetValues(typeof(WwwLoaderChnnel)))
        {
            loading[item] = new List<WebLoader>();
        }
    }

    public static bool IsInConnected()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    void Update()
    {
        // While the network is unreachable nothing starts, and queued loaders wait for a later
        // frame.
        if (!IsInConnected())
        {
            return;
        }

        foreach (WwwLoaderChnnel item in Enum.GetValues(typeof(WwwLoaderChnnel)))
        {
            if (loading[item].Count != 0)
            {
                // there is no concurrency loader only if it's loaded finish.
                continue;
            }


            if (ready[item].Count == 0)
            {
                continue;
            }

            WebLoader front = ready[item].Dequeue();
            loading[item].Add(front);

            front.Load();
        }
    }

    void Start()
    {
        DetectConnectedAndShowUI();
    }

    void ShowIn3GToast()
    {
        var message = UIAlert.AddToast();
        message.Message = CommonData.UIContent(400005);
        message.transform.localPosition = new Vector3(0, -200, -300);
        TweenPosition tween = message.GetComponent<TweenPosition>();
        tween.from = new Vector3(0, -200, -300);
        tween.to = new Vector3(0, 0, -300);
        tween.duration = 5.0f;
    }

    void DetectConnectedAndShowUI()
    {
        if (!NetworkDetector.IsInConnected())
        {
            ShowRetryMessageBox();
        }
        else if(Application.platform == RuntimePlatform.Android)
        {
            if (NetworkDetector.IsIn3G())
            {
                ShowIn3GToast();
            }
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            ShowIn3GToast();
        }
    }

    IEnumerator DetectConnectedAndShowUIYield()
    {
        yield return null;
        DetectConnectedAndShowUI();
    }

    void OnRetryClick()
    {
        // The coroutine delays the check by one frame; if the network is still down, a fresh retry
        // box is shown.
        StartCoroutine(DetectConnectedAndShowUIYield());
    }
   
    void ShowRetryMessageBox()
    {
        var messagebox = UIAlert.AddUIMessageBox("WWW/UIMessageBox");

        var button = messagebox.AddButton<UIMessageBoxButton>();
        button.ResourcePath = "WWW/UIMessageBoxButton";
        button.Text = CommonData.UIContent(400004);
        button.OnClick += OnRetryClick;

        var content = messagebox.AddContent<UIMessageBoxTextContent>();
        content.ResourcePath = "WWW/UIMessageBoxTextContent";
        content.Text = CommonData.UIContent(400003);
        messagebox.OnCloseClick += OnRetryClick;
        messagebox.Show();
    }
}
