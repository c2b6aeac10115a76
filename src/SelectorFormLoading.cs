/*
 * Shows a loading canvas group while any of five generate statuses is enabled and hides it when
 * that status is disabled. The handlers are independent, so any disable hides the group even if
 * another generate status is still enabled.
 */
using CasualLib;
using CasualLib.Extension;

public class SelectorFormLoading : GameBehaviour
{
	private UnityEngine.CanvasGroup group { get { return cache.Fetch<UnityEngine.CanvasGroup>("group"); } }

	private void OnLevelSelectorFormPortalGenerateStatusEnable()
	{
		group.Show();
	}
	
	private void OnLevelSelectorFormNormalGenerateStatusEnable()
	{
		group.Show();
	}
	
	private void OnKnowledgeSelectorFormMoveAwayGenerateStatusEnable()
	{
		group.Show();
	}
	
	private void OnKnowledgeSelectorFormPreviewOldGenerateStatusEnable()
	{
		group.Show();
	}
	
	private void OnKnowledgeSelectorFormPreviewCurrentGenerateStatusEnable()
	{
		group.Show();
	}
	
	private void OnLevelSelectorFormPortalGenerateStatusDisable()
	{
		group.Hide();
	}
	
	private void OnLevelSelectorFormNormalGenerateStatusDisable()
	{
		group.Hide();
	}
	
	private void OnKnowledgeSelectorFormMoveAwayGenerateStatusDisable()
	{
		group.Hide();
	}
	
	private void OnKnowledgeSelectorFormPreviewOldGenerateStatusDisable()
	{
		group.Hide();
	}
	
	private void OnKnowledgeSelectorFormPreviewCurrentGenerateStatusDisable()
	{
		group.Hide();
	}
}
