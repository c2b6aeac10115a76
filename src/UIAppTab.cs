/*
 * Clicking the tab opens an AndroidAppFilter set with the current child ID, the parent password
 * and the client personalization flag.
 */
using UnityEngine;

using CasualLib;

public class UIAppTab : MonoBehaviour {
	public UIAppTab() : base() {}

	void OnTabClick(){
		var filter = new AndroidAppFilter();
        filter.SetKid(PlayerPropertiy.ChildId);
        filter.SetPassword(PlayerPropertiy.ParentPass);
        filter.SetPersonal(ParentSetting.IsClientPersonalize());
        filter.Open();
	}
}
