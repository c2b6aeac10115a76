/*
 * Shows or hides the classroom menu when the tab's checkbox changes, asking the menu to reposition
 * its grid first in both cases.
 */
using UnityEngine;

using CasualLib;


public class UIClassroomTab : GameBehaviour {
	public UIClassroomTab() : base() {}

	UIClassroomMenu classroomMenu
    {
        get
        {
            return cache.FetchScene<UIClassroomMenu>("classroomMenu");
        }
    }
    
    UILobbyScrollBarControler scrollBarControler
    {
        get
        {
            return cache.FetchScene<UILobbyScrollBarControler>("scrollBarControler");
        }
    }
    
     UIBanner banner
    {
        get
        {
            return cache.FetchScene<UIBanner>("banner");
        }
    }
    
    

	void OnCheckChange(bool isChecked)
    {
        classroomMenu.GridRePosition();

        if (isChecked)
        {
            // On check, the banner panel is made opaque, the menu is restored to full scale at the
            // origin, the scroll value is set to 0 and UIAniControl.NowFocus is set to 0.
            banner.GetComponent<UIPanel>().alpha = 1.0f;
            classroomMenu.transform.localScale = new Vector3(1f, 1f, 1f);
            classroomMenu.transform.localPosition = new Vector3(0f, 0f, 0f);
            scrollBarControler.ScrollBar.scrollValue = 0f;
            UIAniControl.NowFocus = 0;
        }
        else
        {
            // On uncheck, the menu is flattened to near-zero height and moved 2000 units right
            // rather than deactivated.
            classroomMenu.transform.localScale = new Vector3(1f, 0.0001f, 1f);
            classroomMenu.transform.localPosition = new Vector3(2000f, 0f, 0f);
        }
    }
}
