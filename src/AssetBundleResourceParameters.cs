/*
 * Request data that the manager assigns into a new resource component; LoadParam and Requires are
 * passed as references, not copied.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AssetBundleResourceParameters {
	
	public AssetBundleLoaderParameters LoadParam = new AssetBundleLoaderParameters();
	public Dictionary<string, Type> Requires = new Dictionary<string, Type>();
	public bool IsAutoLoad = true;
}
