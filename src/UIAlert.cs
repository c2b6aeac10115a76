/*
 * Singleton entry point for overlay UI: it finds or creates one UIAlert panel and places toasts,
 * message boxes, announcements, masks and the loading screen under its sub-panels. Each Add method
 * instantiates a fresh prefab per call and returns its component for the caller to fill and show.
 */
using CasualLib;
using UnityEngine;

public class UIAlert : Singleton<UIAlert>
{
    UIAlertPanel alertPanelCache;

    UIAlertPanel alertPanel
    {
        get
        {
            // Reuses a panel already in the scene; only if none exists is the prefab created,
            // placed at 1000,1000 away from the origin.
            if (alertPanelCache == null)
            {
                alertPanelCache = FindObjectOfType<UIAlertPanel>();

                if (alertPanelCache == null)
                {

                    GameObject go = Instantiate(Resources.Load("WWW/UIAlert")) as GameObject;
                    go.transform.localPosition = new Vector3(1000, 1000, 0);
                    alertPanelCache = go.GetComponent<UIAlertPanel>();
                }
            }

            return alertPanelCache;
        }
    }

    UIToastPanel toastPanel
    {
        get
        {
            return alertPanel.ToastPanel;
        }
    }

    UIMessagePanel messagePanel
    {
        get
        {
            return alertPanel.MessagePanel;
        }
    }

    UIAnnouncementPanel announcementPanel
    {
        get
        {
            return alertPanel.AnnouncementPanel;
        }
    }

    UILoadingPanel loadingPanel
    {
        get
        {
            return alertPanel.LoadingPanel;
        }
    }

    public static UIWwwLoaderToast AddToast()
    {
        UIToastPanel panel = instance.toastPanel;

        GameObject go = Instantiate(Resources.Load("WWW/UIWwwLoaderToast")) as GameObject;
        go.transform.parent = panel.transform;
        // The parent is set first, then scale and position are reset in the panel's local space.
        go.transform.localScale = new Vector3(1, 1, 1);
        go.transform.localPosition = new Vector3(0, 200, -300);

        return go.GetComponent<UIWwwLoaderToast>();
    }

    public static UIMessageBox AddUIMessageBox(string type = "WWW/UIMessageBox")
    {
        UIMessagePanel panel = instance.messagePanel;

        GameObject go = Instantiate(Resources.Load(type)) as GameObject;
        // SetParent with false keeps the prefab's local values; the box is then moved to z -300
        // inside the message panel.
        go.transform.SetParent(panel.transform, false);
        go.transform.localPosition = Vector3.back * 300;
        go.AddComponent<UIMessageBoxPrepareState>();

        return go.GetComponent<UIMessageBox>();
    }

    public static UIAnnouncement AddUIAnnouncement(string type = "WWW/UIAnnouncement")
    {
        UIAnnouncementPanel panel = instance.announcementPanel;

        GameObject go = Instantiate(Resources.Load(type)) as GameObject;
        go.transform.parent = panel.transform;
        // Starts at zero scale, so the announcement stays invisible until UIAnnouncement.Show sets
        // it to one.
        go.transform.localScale = Vector3.zero;
        go.transform.localPosition = Vector3.back * 300;

        return go.GetComponent<UIAnnouncement>();
    }

    public static void ShowLoading(UILoadindMessage message)
    {
        instance.loadingPanel.Show(message);
    }

    public static void HideLoading()
    {
        instance.loadingPanel.Hide();
    }

    public static GameObject AddMask()
    {
        GameObject go = Instantiate(Resources.Load("WWW/UIWwwMask")) as GameObject;
        go.transform.parent = instance.alertPanel.transform;
        // The mask is scaled to 2048 by 2048 and sits at z -200 directly under the alert panel.
        go.transform.localScale = new Vector3(2048, 2048, 1);
        go.transform.localPosition = new Vector3(0, 0, -200);

        return go;
    }
}
