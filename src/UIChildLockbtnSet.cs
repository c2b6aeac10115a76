/*
 * Gives ChildLockControl the sprite whose name it swaps when the button is pressed or released.
 */
using UnityEngine;

public class UIChildLockbtnSet : MonoBehaviour {
	public UISprite sprite;
}
