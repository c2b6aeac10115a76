/*
 * Base for resource components. The manager fills the loader parameters, the map from asset name
 * to type, and IsAutoLoad before calling Load.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public abstract class AssetBundleResourceBase : MonoBehaviour {
	
	public abstract void Load();
	
	public AssetBundleLoaderParameters LoaderParamters = new AssetBundleLoaderParameters();
	public Dictionary<string, Type> Requires = new Dictionary<string, Type>();
	public bool IsAutoLoad = true;
}
