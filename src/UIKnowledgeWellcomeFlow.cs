using UnityEngine;
using System;

// The knowledge selector's welcome box, shown once per child, before the next flow.
public class UIKnowledgeWellcomeFlow : MonoBehaviour
{
	bool isSeen;

	public event Action OnNextFlow;

	string saveKey {
		get {
			return string.Format("KnowledgeSelectorFormSeen_{0}", PlayerPropertiy.ChildId);
		}
	}

	public void Execute()
	{
		isSeen = PlayerPrefs.GetString(saveKey) == true.ToString();
		if (isSeen) {
			if (OnNextFlow != null) {
				OnNextFlow();
			}
			return;
		}

		PlayerPrefs.SetString(saveKey, true.ToString());
		var ui = UIAlert.AddUIMessageBox("WWW/UIKnowledgeWellcomeMessageBox") as UIKnowledgeWellcomeMessageBox;
		ui.OnCloseClick += () => {
			if (OnNextFlow != null) {
				OnNextFlow();
			}
		};
		ui.Show();
	}
}
