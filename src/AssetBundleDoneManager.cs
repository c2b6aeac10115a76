/*
 * Marks a resource whose loading has finished; Leave destroys its whole child object when the
 * manager clears.
 */
using UnityEngine;

public class AssetBundleDoneManager : MonoBehaviour {
	
	public void Leave()
	{
		Destroy(gameObject);
	}
}
