/*
 * One step in a chain of flows. If the focused level has a pending unlocked knowledge category, a
 * success box is shown whose close clears that mark before continuing. Otherwise OnNextFlow is
 * raised at once, if anything subscribes.
 */
using UnityEngine;
using System;


public class UIUnlockKnowledgeCategoryFlow : MonoBehaviour {
	public UIUnlockKnowledgeCategoryFlow() : base() {}
	
	public event Action OnNextFlow;
	
	public void Execute(){
		if(PlayerProgressDifferent.IsHasUnlockKnowledgeCategory(LevelEarthSetting.FocusLevel)){
			ShowUI();
		}
		else if(OnNextFlow != null){
			OnNextFlow();
		}
	}
	
	void ShowUI(){
		var ui =
			UIAlert.AddUIMessageBox("WWW/UILevelEarthUnlockSuccessMessageBox") as
			UILevelEarthUnlockSuccessMessageBox;
		
		ui.OnCloseClick += () => {
			PlayerProgressDifferent.ClearUnlockKnowledgeCategory(LevelEarthSetting.FocusLevel);

			if(OnNextFlow != null){
				OnNextFlow();
			}
		};
		
		ui.Show();
	}
}
