/*
 * Base for announcement parts; UIAnnouncement.Show calls Show on every one found among its
 * children.
 */
using UnityEngine;

public abstract class UIAnnouncementShowable : MonoBehaviour
{
    public abstract void Show();
}
