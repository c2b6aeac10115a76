/*
 * Passes Show and Hide on to the UIWwwLoading on the child named "loading".
 */
using UnityEngine;
using CasualLib;

public class UILoadingPanel : GameBehaviour {
	UIWwwLoading loading {
		get {
			return cache.FetchChild<UIWwwLoading>("loading");
		}
	}

	public void Show(UILoadindMessage message){
		loading.Show (message);
	}

	public void Hide(){
		loading.Hide ();
	}
}
