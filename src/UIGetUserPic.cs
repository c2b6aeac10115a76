/*
 * Fills the child photo from the player's child sex and photo URL, then shows the child's
 * nickname.
 */
using UnityEngine;

public class UIGetUserPic : UIChildPhoto
{
	public UILabel PlayerNick;

	protected override void Initial ()
	{
		Sex = PlayerPropertiy.ChildSex;
		Url = PlayerPropertiy.ChildPhotoUrl;
		base.Initial ();

		PlayerNick.text = PlayerPropertiy.ChildNickname;
	}
}
