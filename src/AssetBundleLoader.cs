/*
 * Fetches one bundle for the resource on the same object. Load resets progress and starts the
 * sibling AssetBundleVersion coroutine, which answers by SendMessage into
 * OnReceiveAssetBundleVersionLoadedNotify. That handler copies version, CRC and MD5 into
 * Parameters, then builds and readies a web loader. The loader's progress goes to this object's
 * progress component. Success is sent to this object, and errors are sent to this object and its
 * ancestors.
 */
using UnityEngine;
using System;
using CasualLib;

[RequireComponent(typeof(AssetBundleVersion))]
public class AssetBundleLoader : MonoBehaviour {
	
	private AssetBundleProgress mProgress;
	public AssetBundleLoaderParameters Parameters = new AssetBundleLoaderParameters();
	private AssetBundleVersion mVersion;
	
	private void Awake()
	{
		// AssetBundleManager.Progress averages every progress component under it, so this loader's
		// value counts as one entry of that average.
		mProgress = gameObject.AddComponent<AssetBundleProgress>();
		mVersion = GetComponent<AssetBundleVersion>();
	}
	
	private void OnDestroy()
	{
		Destroy(mVersion);
	}
	
	public void Load()
	{
		mProgress.Value = 0f;
		StartCoroutine(mVersion.Load(Parameters.FileName));
	}
	
	private void OnReceiveAssetBundleVersionLoadedNotify(AssetBundleVersionInfo info)
	{
		Parameters.Version = info.Version;
		Parameters.Crc = info.CRC;
		Parameters.Md5 = info.MD5;
		
		// With no exception handlers a background loader type is used. Otherwise a plain loader is
		// built, and each handler type is registered on it before Ready.
		if (Parameters.ExceptionHandlers.Count == 0)
		{
			var loader = WebLoader<WwwAssetBundleBackgroindLoader, AssetBundle, BackgroundWebLoaderPoolProxy>.CreateForAssetBundle();
			loader.OnLoadedFinish += OnLoadedFinish;
			loader.OnProgressChanged += OnProgressChanged;
			loader.OnLoadedError += OnLoadedError;
			loader.Setup.BaseUrl = Parameters.RealUrl;
			loader.Setup.Version = Parameters.Version;
			loader.Setup.Crc = Parameters.Crc;
			loader.Ready();
		}
		else
		{
			var loader = WebLoader<WwwAssetBundleLoader, AssetBundle, WebLoaderPoolProxy>.CreateForAssetBundle();
			loader.OnLoadedFinish += OnLoadedFinish;
			loader.OnProgressChanged += OnProgressChanged;
			loader.OnLoadedError += OnLoadedError;
			loader.Setup.BaseUrl = Parameters.RealUrl;
			loader.Setup.Version = Parameters.Version;
			loader.Setup.Crc = Parameters.Crc;
			foreach (var e in Parameters.ExceptionHandlers)
			{
				loader.AddExceptionHandler(e);
			}
			loader.Ready();
		}
	}
	
	private void OnProgressChanged(float progress)
	{
		mProgress.Value = progress;
	}
	
	private void OnLoadedError(WebLoader loader, System.Exception e)
	{
		// Unity's overloaded equality makes this true once the component is destroyed, so loader
		// callbacks that arrive after teardown are dropped.
		if (this == null) return;
		
		// Reaches AssetBundleResource's error handler on this object, which decides whether the
		// resource counts as finished.
		SendMessageUpwards("OnReceiveAssetBundleLoadedErrorNotify");
	}
	
	private void OnLoadedFinish(AssetBundle bundle)
	{
		if (this == null) return;
		
		// AssetBundleResource on the same object receives the bundle and loads its assets.
		SendMessage("OnReceiveAssetBundleLoadedNotify", bundle);
	}
}
