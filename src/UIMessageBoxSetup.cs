/*
 * Holds the x and y scale UIMessageBox applies when it is shown.
 */
using UnityEngine;

public class UIMessageBoxSetup : MonoBehaviour
{	
	public float Scale = 1.0f;
}
