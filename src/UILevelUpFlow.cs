using UnityEngine;
using System;

// Once the child's level has risen since the map last greeted it, a box tells the new level; the
// level greeted is kept per child. A child's first visit only keeps it (UIWellcomeFlow greets).
public class UILevelUpFlow : MonoBehaviour
{
	public event Action OnNextFlow;

	string saveKey {
		get {
			return string.Format("LevelEarthLevelUp_{0}", PlayerPropertiy.ChildId);
		}
	}

	public void Execute()
	{
		int level = PlayerProgress.Level();
		int seen = PlayerPrefs.GetInt(saveKey, level);
		PlayerPrefs.SetInt(saveKey, level);

		if (level <= seen) {
			if (OnNextFlow != null) {
				OnNextFlow();
			}
			return;
		}

		var messageBox = UIAlert.AddUIMessageBox("WWW/UIMessageBox");
		var messageContent = messageBox.AddContent<UIMessageBoxTextContent>();
		messageContent.Text = string.Format("恭喜升级！你现在是等级 {0}", level);
		messageBox.OnCloseClick += () => {
			if (OnNextFlow != null) {
				OnNextFlow();
			}
		};
		messageBox.Show();
	}
}
