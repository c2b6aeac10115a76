/*
 * Shows or hides the songs menu when its tab checkbox changes. When checked, the banner is made
 * opaque, the menu gets normal scale and position, the scroll bar returns to the top and the focus
 * index becomes 1. When unchecked, the menu is flattened and moved to x 2000 while it stays
 * active.
 */
using CasualLib;

public class UISongsTab : GameBehaviour
{
    UISongsMenu songsMenu { get { return cache.FetchScene<UISongsMenu>("songsMenu"); } }
    UILobbyScrollBarControler scrollBarControler { get { return cache.FetchScene<UILobbyScrollBarControler>("scrollBarControler"); } }
    UIBanner banner { get { return cache.FetchScene<UIBanner>("banner"); } }

    void OnCheckChange(bool mChecked)
    {
        songsMenu.GridRePosition();

        if (mChecked)
        {
            banner.GetComponent<UIPanel>().alpha = 1.0f;
            songsMenu.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
            songsMenu.transform.localPosition = new UnityEngine.Vector3(0, 0, 0);
            scrollBarControler.ScrollBar.scrollValue = 0.0f;
            UIAniControl.NowFocus = 1;
        }
        else
        {
            songsMenu.transform.localScale = new UnityEngine.Vector3(1, 0.0001f, 1);
            songsMenu.transform.localPosition = new UnityEngine.Vector3(2000f, 0, 0);
        }
    }
}
