/*
 * Displays the player's star points and coins from a PlayerMoney component. Start subscribes to
 * its start and finish events before calling Load, so the labels show placeholder text until the
 * values arrive. Leaving the buy status reloads them.
 */
using UnityEngine ;
using UnityEngine.UI ;

using CasualLib ;

[RequireComponent ( typeof ( PlayerMoney ) )]
[RequireComponent ( typeof ( UIFlowRecharge ) )]
public class ChildMoney : GameBehaviour
{
	PlayerMoney moneyCache ;
	Text moneyTextCache ;
	Text startPointTextCache ;
	
	PlayerMoney money { get { return cache.Fetch<PlayerMoney> ( "money" ) ; } }
	/// <summary>
	/// Each child lookup by name runs only once, and its result is kept in the fields above.
	/// </summary>
	Text moneyText 		{ get { return moneyTextCache == null ? moneyTextCache = transform.FindChild ( "Money" ).GetComponent<Text> () : moneyTextCache ; } }
	Text startPointText { get { return startPointTextCache == null ? startPointTextCache = transform.FindChild ( "StarPoint" ).GetComponent<Text> () : startPointTextCache ; } }
	
	void Start ()
	{
		money.OnLoadedFinish += ( star , uCoin ) =>
		{
			startPointText.text = star ;
			moneyText.text = uCoin ;
		} ;
		
		money.OnStartedLoad += () =>
		{
			startPointText.text = "载入中" ;
			moneyText.text = "载入中" ;
		} ;
		money.Load () ;
	}
	
	public void OnRechargeButtonClick ()
	{
		MusicResource.PlayClickSound () ;
		GetComponent<UIFlowRecharge> ().Begin () ;
	}
	
	void OnBuyStatusDisable ()
	{
		money.Reload () ;
	}
}
