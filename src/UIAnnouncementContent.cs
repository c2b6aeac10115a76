/*
 * Base for announcement content: finds the owning UIAnnouncement among its parents on first use
 * and holds the prefab path each subclass sets in Awake.
 */
using UnityEngine;

public abstract class UIAnnouncementContent : UIAnnouncementShowable
{
    UIAnnouncement _announcement;

    protected UIAnnouncement announcement
    {
        get
        {
            if (_announcement == null)
            {
                _announcement = GetComponentInParent<UIAnnouncement>();
            }

            return _announcement;
        }
    }

    protected string resoucePath = string.Empty;
}
