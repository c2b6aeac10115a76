/// <summary>
/// Lobby menu that shows and hides with the lobby status, and whose buttons each play a click sound
/// first. Play-and-learn focuses the player's current level and enters the level selector. Songs,
/// stories and pre-test record which media item to focus, step the game machine back and go to the
/// original lobby. Back steps back and then opens the account select scene; the app button opens an
/// Android app filter with the child's id, parent password and personalisation flag.
/// </summary>
public class LobbyForm : GameForm
{
	private void OnLobbyStatusEnable()
	{
		Show();
	}

	private void OnLobbyStatusDisable()
	{
		Hide();
	}

	public void OnPlayAndLearnButtonClick()
	{
		MusicResource.PlayClickSound();

		LevelEarthSetting.FocusLevel = PlayerProgress.Level();
		GameStatusMachine.Change<LevelSelectorStatus>();
	}

	public void OnSongsButtonClick()
	{
		MusicResource.PlayClickSound();

		LevelEarthSetting.FocusMediaButton = EItemType.song;

		GameStatusMachine.Back();
		Teleportation.GotoOriginalLobby();
	}

	public void OnStoriesButtonClick()
	{
		MusicResource.PlayClickSound();

		LevelEarthSetting.FocusMediaButton = EItemType.story;

		GameStatusMachine.Back();
		Teleportation.GotoOriginalLobby();
	}

	public void OnPreTestButtonClick()
	{
		MusicResource.PlayClickSound();

		LevelEarthSetting.FocusMediaButton = EItemType.classroom;

		GameStatusMachine.Back();
		Teleportation.GotoOriginalLobby();
	}

	public void OnStoreButtonClick()
	{
		MusicResource.PlayClickSound();
		
		UIChildStore.Show();
	}

	public void OnAppButtonClick()
	{
		MusicResource.PlayClickSound();
		
		AndroidAppFilter tPackage = new AndroidAppFilter();
		tPackage.SetKid(PlayerPropertiy.ChildId);
		tPackage.SetPassword(PlayerPropertiy.ParentPass);
		tPackage.SetPersonal(ParentSetting.IsClientPersonalize());
		tPackage.Open();
	}

	public void OnBackButtonClick()
	{
		MusicResource.PlayClickSound();

		GameStatusMachine.Back();

		Teleportation.Goto("AccountSelect");
	}
}
