/*
 * Shows the welcome box only while the child's PlayerPrefs flag is not "True"; OnNextFlow is
 * raised either way, at once when the box was seen before or when the box closes.
 */
using UnityEngine;
using System;

// The knowledge selector's welcome box, shown once per child, before the next flow.
public class UIKnowledgeWellcomeFlow : MonoBehaviour
{
	public event Action OnNextFlow;

	string saveKey {
		get {
			return string.Format("KnowledgeSelectorFormSeen_{0}", PlayerPropertiy.ChildId);
		}
	}

	public void Execute()
	{
		if (PlayerPrefs.GetString(saveKey) == true.ToString()) {
			if (OnNextFlow != null) {
				OnNextFlow();
			}
			return;
		}

		// The flag is written before the box opens, so the box counts as seen from the moment it
		// appears.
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
