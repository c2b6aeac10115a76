/*
 * Moves a resource from loading to finished: Done adds the done marker, removes the resource
 * component, then removes this marker.
 */
using UnityEngine;

public class AssetBundleExecutingManager : MonoBehaviour {
	
	public void Done()
	{
		gameObject.AddComponent<AssetBundleDoneManager>();
		Destroy(GetComponent<AssetBundleResourceBase>());
		// DestroyImmediate is needed because AssetBundleManager counts the remaining executing
		// markers right after Done returns. A deferred Destroy would still be counted, and
		// OnFinishLoaded would never fire for the last resource.
		DestroyImmediate(this);
	}
}
