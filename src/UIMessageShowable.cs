/*
 * Base for the parts a message box shows, each through Show.
 */
using UnityEngine;

public abstract class UIMessageShowable : MonoBehaviour
{
	public abstract void Show();
}
