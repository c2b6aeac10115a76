/*
 * Drives one announcement. Show reveals it and tells every showable part beneath it to build
 * itself. A close notice hides it, may play a star animation, then raises OnCloseClick and
 * destroys it. Content parts are added through the inner content panel before Show.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(UIAnnouncementSetup))]
public class UIAnnouncement : MonoBehaviour
{
    public event Action OnCloseClick;

    UIAnnouncementSetup _setup;

    public UIAnnouncementSetup Setup
    {
        get
        {
            if (_setup == null)
            {
                _setup = GetComponent<UIAnnouncementSetup>();
            }

            return _setup;
        }
    }

    UIAnnouncementContentPanel _contentPanel;

    public UIAnnouncementContentPanel contentPanel
    {
        get
        {
            if (_contentPanel == null)
            {
                _contentPanel = GetComponentInChildren<UIAnnouncementContentPanel>();
            }

            return _contentPanel;
        }
    }

    public void Show()
    {
        transform.localScale = Vector3.one;

        // This covers parts added with AddContent too, since they are children of the content
        // panel.
        foreach (var item in GetComponentsInChildren<UIAnnouncementShowable>())
        {
            item.Show();
        }
    }

    public T AddContent<T>() where T : UIAnnouncementContent
    {
        return contentPanel.AddContent<T>();
    }

    /// <summary>
    /// Received by name through SendMessage. Hiding by zero scale keeps the object alive until the
    /// animation finishes and Close runs.
    /// </summary>
    void OnReceiveCloseClichNotify()
    {
        transform.localScale = Vector3.zero;
        ShowRMB();
    }

    void ShowRMB()
    {
        // The first setting checked wins: a set RMB flag plays the animation with false and skips
        // the star check.
        if (Setup.Info.IsShowRMB())
        {
            GameObject go = Instantiate(Resources.Load("AddStarAni")) as GameObject;
            go.transform.parent = NGUITools.GetRoot(gameObject).transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;

            AnimationStar star = go.GetComponent<AnimationStar>();
            star.AddStarAni(36, false);
            star.OnFinish += Close;
        }
        else
        {
            ShowStar();
        }
    }

    void ShowStar()
    {
        if (Setup.Info.IsShowStar())
        {
            GameObject go = Instantiate(Resources.Load("AddStarAni")) as GameObject;
            // Parented under the root of the UIAccountSelect object, so one must exist in the
            // scene for this path.
            go.transform.SetParent(NGUITools.GetRoot(FindObjectOfType<UIAccountSelect>().gameObject).transform, false);

            AnimationStar star = go.GetComponent<AnimationStar>();
            star.AddStarAni(36, true);
            star.OnFinish += Close;
        }
        else
        {
            Close();
        }
    }

    void Close()
    {
        if (OnCloseClick != null) OnCloseClick();
        Destroy(gameObject);
    }
}
