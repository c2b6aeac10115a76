/*
 * A registration prompt. On OK it starts the sibling UIRegister component, or in the editor goes
 * straight to the success path. On success it raises OnRegisterSuccess and then destroys its game
 * object. Its canvas, group and register components are fetched by key from cache on each access.
 */
using CasualLib;
using CasualLib.Extension;
using System;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
[RequireComponent(typeof(Canvas))]
[RequireComponent(typeof(UIRegister))]
public class UIInTrialMessageBox : UIMessageBox {
    public event Action OnRegisterSuccess;

    private Canvas canvas {
        get {
            return cache.Fetch<Canvas>("canvas");
        }
    }

    private CanvasGroup group {
        get {
            return cache.Fetch<CanvasGroup>("group");
        }
    }

    private UIRegister register {
        get {
            return cache.Fetch<UIRegister>("register");   
        }
    }

    private void Start() {
        canvas.worldCamera = GetComponentInParent<Camera>();
    }

    protected override void HideSelf() {
        group.Hide();
    }

    protected override void ShowSelf() {
        group.Show();
    }

    public void OnOkClick() {
        if (!Application.isEditor) {
            register.Begin();
        } else {
            // UIRegister.Begin is not called in the editor.
            OnReceiveRegisterSuccessNotify();
        }
    }

    private void OnReceiveRegisterSuccessNotify() {
        if (OnRegisterSuccess != null) {
            OnRegisterSuccess();
        }

        // The event is raised before Destroy, so subscribers still see a live object.
        Destroy(gameObject);
    }

    public void OnCloseClick() {
        // SendMessage calls OnReceiveCloseClichNotify on every script attached to this game
        // object.
        SendMessage("OnReceiveCloseClichNotify");
    }
}
