/*
 * Loads the required assets synchronously from Resources, under a folder named after the bundle
 * URL. It notifies a parent once per asset and then, one frame later, once for completion.
 * Progress is reported as complete from the start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AssetBundleProgress))]
public class AssetBundleBuildInResource : AssetBundleResourceBase 
{
	private AssetBundleProgress mProgress;
	private void Awake()
	{
		mProgress = GetComponent<AssetBundleProgress>();
		mProgress.Value = 1.0f;
	}
	
	public override void Load()
	{
		string resourceName = LoaderParamters.Url.Replace("Resource://",string.Empty).Replace(".unity3d",string.Empty);
		string path = "AssetBundle/" + resourceName + "/";
		foreach(KeyValuePair<string,System.Type> pair in this.Requires)
		{
			UnityEngine.Object a = Resources.Load(path + pair.Key,pair.Value);
			SendMessageUpwards("OnReceiveResourceLoadedNotify",new KeyValuePair<string,UnityEngine.Object>(pair.Key,a));
		}
		StartCoroutine(SendFinishLoadedNotify());
	}
	
	private IEnumerator SendFinishLoadedNotify()
	{
		yield return null;
		SendMessageUpwards("OnReceiveFinishLoadedNotify",this);
	}
}
