/*
 * Puts the child's nickname into a child text label at startup.
 */
using UnityEngine ;
using UnityEngine.UI ;

using CasualLib ;

public class ChildName : GameBehaviour
{
	void Start ()
	{
		cache.FetchChild<Text> ( "text" ).text = PlayerPropertiy.ChildNickname ;
	}
}
