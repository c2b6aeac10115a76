/*
 * Holds a parent Transform and an EOpenUI value, with no behavior of its own.
 */
using UnityEngine;

internal class UIDialogParam  {
	
	public Transform m_parent;
	public EOpenUI m_eOpenUI;

}
