using UnityEngine;

// A trial child who wants to unlock is asked to register; after registering, the progress is
// loaded again and the map rebuilt. The flow's GameObject goes when the flow ends.
public class UIInTrialUnlockFlow : MonoBehaviour
{
	public void Execute()
	{
		var ui = UIAlert.AddUIMessageBox("WWW/UIInTrialLevelEarthUnlockMessageBox") as UIInTrialLevelEarthUnlockMessageBox;
		ui.OnRegister += ShowRegister;
		ui.OnCloseClick += () => Destroy(gameObject);
		ui.Show();
	}

	void ShowRegister()
	{
		var messageBox = UIAlert.AddUIMessageBox("WWW/UIInTrialMessageBox") as UIInTrialMessageBox;
		messageBox.OnRegisterSuccess += Reload;
		// the box's OnCloseClick method hides the event
		((UIMessageBox)messageBox).OnCloseClick += () => Destroy(gameObject);
		messageBox.Show();
	}

	void Reload()
	{
		GameStatusMachine.Change<RegisterStatus>();

		var loader = WwwTextLoader.KnowledgeLoader();
		loader.OnLoadedFinish += (result) => {
			Logger.d(result);
			PlayerProgress.SetKnowledge(result);

			GameStatusMachine.Back();
			Destroy(gameObject);
		};
		loader.Ready();
	}
}
