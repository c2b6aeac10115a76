/*
 * Handles a failed loader with a message box that offers retrying the same loader or leaving it.
 * Leaving, by the first button or by closing the box, finishes the loader and moves to the lobby.
 * For fast-login players it goes instead to the pretest report, with the pretest flow marked as
 * skipped.
 */
using UnityEngine;
using CasualLib;
using System;

public class UIWwwGameLoaderRetry : WebLoaderExceptionHandler
{
    private WebLoader mLoader;

    public event System.Action OnIngore;
    public UIWwwGameLoaderRetry()
    {
    }

    public override void Execuate(WebLoader loader, Exception e)
    {
        // Kept so the button callbacks act on this loader; a later failure replaces it.
        mLoader = loader;
        var messagebox = UIAlert.AddUIMessageBox("WWW/UIMessageBox");

        var button1 = messagebox.AddButton<UIMessageBoxButton>();
        button1.ResourcePath = "WWW/UIMessageBoxButton";
        button1.Text = "回首页";
        // The first button's label follows the same fast-login check that picks the destination in
        // OnBackClick.
        if (QuizSaveData.IsFastLogin == 1)
        {
            button1.Text = "略过测评";
        }
        button1.OnClick += OnBackClick;

        var button2 = messagebox.AddButton<UIMessageBoxButton>();
        button2.ResourcePath = "WWW/UIMessageBoxButton";
        button2.Text = "重试";
        button2.OnClick += OnRetryClick;

        var content = messagebox.AddContent<UIMessageBoxTextContent>();
        content.ResourcePath = "WWW/UIMessageBoxTextContent";
        content.Text = CommonData.UIContent(400003);
        messagebox.OnCloseClick += OnBackClick;
        messagebox.Show();
    }

    void OnBackClick()
    {
        mLoader.Finish();
        if (QuizSaveData.IsFastLogin == 1)
        {
            QuizSaveData.flowControl = QuizFlowControl.SkipExperiencePretest;
            Teleportation.Goto("ExperiencePretestReport");
        }
        else
        {
            Teleportation.Goto("Lobby");
        }
    }

    void OnRetryClick()
    {
        mLoader.Load();
    }
}
