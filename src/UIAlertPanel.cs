/*
 * Exposes the four sub-panels that UIAlert places overlays under; each one is fetched through the
 * inherited cache under a fixed key on every access.
 */
using CasualLib;
using UnityEngine;

public class UIAlertPanel : GameBehaviour
{
    public UIToastPanel ToastPanel
    {
        get
        {
            return cache.FetchChild<UIToastPanel>("toastPanel");
        }
    }

    public UIMessagePanel MessagePanel
    {
        get
        {
            return cache.FetchChild<UIMessagePanel>("messagePanel");
        }
    }

    public UIAnnouncementPanel AnnouncementPanel
    {
        get
        {
            return cache.FetchChild<UIAnnouncementPanel>("announcementPanel");
        }
    }

    public UILoadingPanel LoadingPanel
    {
        get
        {
            return cache.FetchChild<UILoadingPanel>("loadingPanel");
        }
    }
}
