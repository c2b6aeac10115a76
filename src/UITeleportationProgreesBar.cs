/*
 * On Awake, caches the sibling UISprite and its starting local scale; Update does nothing.
 */
using UnityEngine;

public class UITeleportationProgreesBar : MonoBehaviour
{
	private UISprite mBar;
	private Vector3 mFactor = new Vector3();

	void Awake ()
	{
		mBar = this.GetComponent<UISprite> ();
		mFactor = mBar.transform.localScale;
	}

	void Update ()
	{
	}
}
