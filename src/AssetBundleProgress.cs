/*
 * Holds one load fraction that AssetBundleManager.Progress averages over all children.
 */
using UnityEngine;

public class AssetBundleProgress : MonoBehaviour {
	
	public float Value;
}
