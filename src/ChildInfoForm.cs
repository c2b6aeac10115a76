/*
 * Hides the form's group while the play status is enabled and shows it again when that status is
 * disabled.
 */
using CasualLib ;
using CasualLib.Extension ;

public class ChildInfoForm : GameForm
{
	void OnPlayStatusEnable ()
	{
		group.Hide () ;
	}
	
	void OnPlayStatusDisable ()
	{
		group.Show () ;
	}
}
