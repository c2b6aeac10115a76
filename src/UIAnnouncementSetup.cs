/*
 * Holds the setting an announcement reads; Info starts as one default created once for the type.
 */
using UnityEngine;

public class UIAnnouncementSetup : MonoBehaviour
{
    static AnnouncementSingleSetting defaultInfo = new AnnouncementSingleSetting();
    public AnnouncementSingleSetting Info = defaultInfo;
}
