/*
 * Holds one public integer, Cnum, for other scripts to read.
 */
using UnityEngine;

public class UIClassroomsort : UnityEngine.MonoBehaviour
{
	public int Cnum;
}
