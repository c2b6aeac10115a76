/*
 * Runs the selector's own StatusMachine. The selector status shows the form and enters the portal
 * status. Play or register hides it and resets the machine, and back switches to the fail status.
 */
using UnityEngine ;

using CasualLib ;
using CasualLib.Extension ;

[RequireComponent ( typeof ( StatusMachine ) )]
public class KnowledgeSelectorForm : GameForm
{
	StatusMachine machine { get { return cache.Fetch<StatusMachine> ( "machine" ) ; } }
	
	void OnKnowledgeSelectorStatusEnable ()
	{
		Show () ;
		machine.Change<KnowledgeSelectorFormProtalStatus> () ;
	}
	
	void OnPlayStatusEnable ()
	{
		Hide () ;
		machine.ResetStatus () ;
	}
	
	void OnRegisterStatusEnable ()
	{
		Hide () ;
		machine.ResetStatus () ;
	}
	
	public void OnBackButtonClick ()
	{
		MusicResource.PlayClickSound () ;
		machine.Change<KnowledgeSelectorFormFailStatus> () ;
	}
}
