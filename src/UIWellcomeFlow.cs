/*
 * Shows the welcome box once per child, remembering this in PlayerPrefs under a key built from the
 * child ID, then continues through OnNextFlow; later runs go straight to OnNextFlow.
 */
using UnityEngine;
using System;

public class UIWellcomeFlow : MonoBehaviour {
	public UIWellcomeFlow() : base() {}
	
	bool isSeen;
	
	public event Action OnNextFlow;
	
	string saveKey{
		get{
			return string.Format("LevelSelectorFormSeen_{0}", PlayerPropertiy.ChildId);
		}
	}
	
	void Awake(){
		Load();
	}
	
	public void Execute(){
		if(!isSeen){
			ShowUI();
		}
		else if(OnNextFlow != null){
			OnNextFlow();
		}
	}
	
	void ShowUI(){
		// The seen flag is saved before the box opens, so leaving while the box is up still counts
		// as seen.
		isSeen = true;
		Save();
		
		var ui =
			UIAlert.AddUIMessageBox("WWW/UILevelEarthWellcomeMessageBox") as
			UILevelEarthWellcomeMessageBox;

		ui.OnCloseClick += () => {
			if(OnNextFlow != null){
				OnNextFlow();
			}

			MusicResource.StopLevelEarthWellcomeSound(PlayerProgress.Level());
		};

		ui.Show();

		MusicResource.PlayLevelEarthWellcomeSound(PlayerProgress.Level());
	}
	
	void Load(){
		var data = PlayerPrefs.GetString(saveKey);
		if(string.IsNullOrEmpty(data)){
			return;
		}
		
		isSeen = Convert.ToBoolean(data);
	}
	
	void Save(){
		PlayerPrefs.SetString(saveKey, isSeen.ToString());
	}
}
