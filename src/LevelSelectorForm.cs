/*
 * Runs the level selector's StatusMachine. The selector status shows the form and starts the
 * portal generate status. Buy or lobby hides it and resets the machine, and the back button plays
 * a click and calls GameStatusMachine.Back.
 */
using UnityEngine ;

using CasualLib ;
using CasualLib.Extension ;

[RequireComponent ( typeof ( StatusMachine ) )]
public class LevelSelectorForm : GameForm
{
	StatusMachine machine { get { return cache.Fetch<StatusMachine> ( "machine" ) ; } }
	
	void OnLevelSelectorStatusEnable ()
	{
		Show () ;
		machine.Change<LevelSelectorFormPortalGenerateStatus> () ;
	}
	
	void OnBuyStatusEnable ()
	{
		Hide () ;
		machine.ResetStatus () ;
	}
	
	void OnLobbyStatusEnable ()
	{
		Hide () ;
		machine.ResetStatus () ;
	}
	
	public void OnBackButtonClick ()
	{
		MusicResource.PlayClickSound () ;
		GameStatusMachine.Back () ;
	}
}
