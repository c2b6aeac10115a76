/*
 * Handles a failed loader with a message box whose only way out is to reload the same loader: the
 * retry button and closing the box both call Load again. In dev builds a second button opens
 * another box showing the exception message. That box also offers only retry.
 */
using UnityEngine;
using CasualLib;
using System;

public class UIWwwLoaderManualRetry : WebLoaderExceptionHandler
{
    private WebLoader mLoader;
    private string mMessage;

    public event System.Action OnIngore;
    public UIWwwLoaderManualRetry()
    {
    }

    public override void Execuate(WebLoader loader, Exception e)
    {
        mLoader = loader;
        // Saved because the detail box is built later, in OnDetailClick, when the exception is no
        // longer at hand.
        mMessage = e.Message;
        var messagebox = UIAlert.AddUIMessageBox("WWW/UIMessageBox");
        var button1 = messagebox.AddButton<UIMessageBoxButton>();
        button1.ResourcePath = "WWW/UIMessageBoxButton";
        button1.Text = CommonData.UIContent(400004);
        button1.OnClick += OnRetryClick;

        if (ReleaseStore.IsDev())
        {
            var button2 = messagebox.AddButton<UIMessageBoxButton>();
            button2.ResourcePath = "WWW/UIMessageBoxButton";
            button2.Text = "查看";
            button2.OnClick += OnDetailClick;
        }

        var content = messagebox.AddContent<UIMessageBoxTextContent>();
        content.ResourcePath = "WWW/UIMessageBoxTextContent";
        content.Text = CommonData.UIContent(400003);
        messagebox.OnCloseClick += OnRetryClick;
        messagebox.Show();
    }

    void OnDetailClick()
    {
        var messagebox = UIAlert.AddUIMessageBox("WWW/UIMessageBox");

        var button = messagebox.AddButton<UIMessageBoxButton>();
        button.ResourcePath = "WWW/UIMessageBoxButton";
        button.Text = CommonData.UIContent(400004);
        button.OnClick += OnRetryClick;

        var content = messagebox.AddContent<UIMessageBoxTextContent>();
        content.ResourcePath = "WWW/UIMessageBoxTextContent";
        // Shows the raw exception text instead of the localized content text used in the first
        // box.
        content.Text = mMessage;
        messagebox.OnCloseClick += OnRetryClick;
        messagebox.Show();
    }

    void OnRetryClick()
    {
        mLoader.Load();
    }
}
