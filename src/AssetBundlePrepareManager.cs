/*
 * Marks a resource that was added but not started. Load starts it, marks it executing, and removes
 * this marker at once so the manager no longer finds it as prepared.
 */
using UnityEngine;

public class AssetBundlePrepareManager : MonoBehaviour {
	
	public void Load()
	{
		GetComponent<AssetBundleResourceBase>().Load();
		gameObject.AddComponent<AssetBundleExecutingManager>();
		DestroyImmediate(this);
	}
}
