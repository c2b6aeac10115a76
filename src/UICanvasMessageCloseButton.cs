/*
 * Makes a Unity UI button close its message box: a click sends the close notice by name to every
 * component on the nearest parent UICanvasMessageBox.
 */
using CasualLib;
using UnityEngine;
using UnityEngine.UI;

public class UICanvasMessageCloseButton : GameBehaviour
{
    Button button
    {
        get
        {
            return cache.Fetch<Button>("button");
        }
    }

    UICanvasMessageBox box
    {
        get
        {
            return cache.FetchParent<UICanvasMessageBox>("box");
        }
    }

    void Start()
    {
        button.onClick.AddListener(delegate
        {
            box.SendMessage("OnReceiveCloseClichNotify");
        });
    }
}
