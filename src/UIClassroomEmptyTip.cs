/*
 * On iPhone, Refresh shows the empty-classroom texture only when the sibling grid has no children;
 * on other platforms it leaves the texture unchanged.
 */
using UnityEngine;
using CasualLib;

public class UIClassroomEmptyTip : GameBehaviour {
	public UIClassroomEmptyTip() : base() {}
	
	UIGrid grid
    {
        get
        {
            return cache.FetchSibling<UIGrid>("grid");
        }
    }
    
    UITexture texture
    {
        get
        {
            return cache.Fetch<UITexture>("texture");
        }
    }
    
    public void Refresh()
    {
        if(Application.platform == RuntimePlatform.IPhonePlayer){
            texture.enabled = grid.transform.childCount == 0;
        }
    }
}
