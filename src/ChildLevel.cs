/*
 * Writes the player's level into a text label, and refreshes it whenever the lobby or knowledge
 * selector status is enabled.
 */
using UnityEngine ;
using UnityEngine.UI ;

using CasualLib ;

public class ChildLevel : GameBehaviour
{
	UnityEngine.UI.Text uIText
	{
		get { return cache.Fetch<UnityEngine.UI.Text> ( "text" ) ; }
	}
	
	void OnLobbyStatusEnable ()
	{
		Refresh () ;
	}
	
	void OnKnowledgeSelectorStatusEnable ()
	{
		Refresh () ;
	}
	
	void Refresh ()
	{
		uIText.text = string.Format ( "等级 {0}" , PlayerProgress.Level ().ToString () ) ;
	}
}
