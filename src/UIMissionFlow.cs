using UnityEngine;
using System;

// The first time a child comes to a stage of levels, its mission box over the level built complete;
// closing it marks the mission seen and previews the level. Otherwise the next flow runs.
public class UIMissionFlow : MonoBehaviour
{
	public event Action OnNextFlow;

	public event Action OnMissionFlow;

	public void Execute()
	{
		int level = LevelEarthSetting.FocusLevel;
		if (LevelEarthMission.IsSeen(level)) {
			if (OnNextFlow != null) {
				OnNextFlow();
			}
			return;
		}

		var ui = UIAlert.AddUIMessageBox("WWW/UILevelEarthMissionMessageBox") as UILevelEarthMissionMessageBox;
		var content = ui.AddContent<UILevelEarthMissionMessageBoxTextContent>();
		content.Text = string.Format("小朋友，学习等级 {0} 的知识点，\n就能把这里建设成这个样子，加油吧！", level);

		ui.OnCloseClick += () => {
			LevelEarthMission.SetSeen(level);

			if (OnMissionFlow != null) {
				OnMissionFlow();
			}
		};

		ui.Show();
	}
}
