/*
 * Handles a resource stored in a remote bundle. Load hands its parameters to the sibling loader.
 * When the bundle arrives with IsAutoLoad set, it merges the bundle's Manifest entries into
 * Requires, loads each required asset, and reports each asset upward. It then unloads the bundle
 * and tells the manager it finished. Without IsAutoLoad the bundle is unloaded straight away. An
 * error finishes the resource only when no exception handlers are set.
 */
using System;
using System.Xml;
using CasualLib;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AssetBundleLoader))]
public class AssetBundleResource : AssetBundleResourceBase {
	
	private AssetBundleLoader mLoader;
	private AssetBundleProgress mProgress;
	
	private void Awake()
	{
		mLoader = GetComponent<AssetBundleLoader>();
	}
	
	private void OnDestroy()
	{
		Destroy(mLoader);
	}
	
	public override void Load()
	{
		if (IsAutoLoad)
		{
			// The progress entry exists only for auto-load; the asset loop below writes it.
			mProgress = gameObject.AddComponent<AssetBundleProgress>();
		}
		// The same parameters object is shared, so version data the loader writes into it later is
		// also seen here.
		mLoader.Parameters = LoaderParamters;
		mLoader.Load();
	}
	
	private void LoadManifest(AssetBundle bundle)
	{
		// A bundle without a Manifest asset keeps only the Requires given by the caller.
		if (!bundle.Contains("Manifest")) return;
		
		var manifest = bundle.Load("Manifest", typeof(TextAsset)) as TextAsset;
		
		XmlDocument doc = new XmlDocument();
		// With no resolver, external DTDs and entities are not fetched.
		doc.XmlResolver = null;
		doc.LoadXml(manifest.text);
		
		// Each AssetBundle/Manifest node supplies a name and a type name. An unknown type throws,
		// and a name already in Requires makes Dictionary.Add throw.
		foreach (XmlNode node in doc.SelectNodes("AssetBundle/Manifest"))
		{
			string key = node.SelectSingleNode("name").InnerText;
			string t = node.SelectSingleNode("type").InnerText;
			var type = Type.GetType(t);
			if (type == null)
			{
				throw new Exception(string.Format("AssetBundle : Require Type Not Found : {0}", t));
			}
			
			Requires.Add(key, type);
		}
	}
	
	private void UnLoad(AssetBundle bundle)
	{
		// Passing false frees the bundle but keeps the assets already loaded from it.
		bundle.Unload(false);
		SendMessageUpwards("OnReceiveFinishLoadedNotify", this);
	}
	
	private void OnReceiveAssetBundleLoadedErrorNotify()
	{
		// When handlers exist, no finish notice is sent here, so the manager keeps counting this
		// resource as executing.
		if (!mLoader.Parameters.HasAnyExceptionHandlers)
		{
			SendMessageUpwards("OnReceiveFinishLoadedNotify", this);
		}
	}
	
	private IEnumerator OnReceiveAssetBundleLoadedNotify(AssetBundle bundle)
	{
		// Waits one frame before touching the bundle.
		yield return null;
	
		if (!IsAutoLoad)
		{
			UnLoad(bundle);
			yield break;
		}
		
		LoadManifest(bundle);
		
		var count = 0;
		foreach (KeyValuePair<string, Type> pair in Requires)
		{
			var asset = bundle.Load(pair.Key, pair.Value);
			SendMessageUpwards("OnReceiveResourceLoadedNotify", new KeyValuePair<string, UnityEngine.Object>(pair.Key, asset));
			
			count++;
			// For example, with 4 required assets the value goes 0.25, 0.5, 0.75, 1.
			mProgress.Value = (float)count / (float)Requires.Count;
			// Yields after the 2nd, 5th, 8th and later assets, spreading the loads over several
			// frames.
			if ((count % 3) == 2)
			{
				yield return null;
			}
		}
		
		UnLoad(bundle);
	}
}
