/*
 * Base component whose subclasses set mIsComplete; IsComplete only reads it.
 */
using UnityEngine;

public class Flow : MonoBehaviour
{
	
	protected bool mIsComplete;

	public bool IsComplete
	{
		get
		{
			return  mIsComplete;
		}
	}

}
