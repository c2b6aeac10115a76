/*
 * Fetches one lobby menu icon texture from a CDN asset bundle and hands it to the requesting
 * UILobbyMenuItemIcon through SendMessage. Load starts a fetch only from the None state. Once the
 * state is Loaded, later calls replay the cached texture at once. OnResourceLoaded stores the
 * texture, then OnFinishLoaded reports success or, when nothing arrived, resets to None so a later
 * Load tries again.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(AssetBundleManager))]
public class LobbyMenuItemIconOneByOneLoader : MonoBehaviour
{
	private enum LoadState
	{
		None,
		Loading,
		Loaded,
	}

	private AssetBundleManager _loader;
	private AssetBundleManager loader
	{
		get
		{
			if(_loader == null)
			{
				_loader = GetComponent<AssetBundleManager>();
			}
			return _loader;
		}
	}

	private Texture2D icon;
	private MonoBehaviour target;
	private LoadState loaderState = LoadState.None;

	public static LobbyMenuItemIconOneByOneLoader Create() {
		GameObject instance = new GameObject ("LobbyMenuItemIconOneByOneLoader");
		return instance.AddComponent<LobbyMenuItemIconOneByOneLoader>();
	}

	public void Load(UILobbyMenuItemIcon target)
	{
		this.target = target;
		// There is no Loading case, so a call during a fetch only replaces target, and the final
		// notification goes to the latest caller.
		switch(loaderState)
		{
			case LoadState.None:
			{
				loaderState = LoadState.Loading;
				var param = new AssetBundleResourceParameters();
				param.LoadParam.Url = string.Format("{0}icon_{1}.unity3d", CDNServer.AssetBundleHost, target.IconName);
				param.Requires.Add(target.IconName, typeof(Texture2D));
				loader.AddResource(param);
				loader.OnResourceLoaded -= OnResourceLoaded;
				loader.OnResourceLoaded += OnResourceLoaded;
				loader.OnFinishLoaded -= OnFinishLoaded;
				loader.OnFinishLoaded += OnFinishLoaded;
				loader.Load();
			}
			break;
			case LoadState.Loaded:
			{
				OnFinishLoaded();
			}
			break;
		}
	}

	private void OnFinishLoaded ()
	{
		if (icon == null)
		{
			loaderState = LoadState.None;
			if(target != null)
			{
				target.SendMessage("OnReceiveLoadedErrorNotify");
			}
			return;
		}
		loaderState = LoadState.Loaded;
		if(target != null)
		{
			target.SendMessage("OnReceiveLoadedFinishNotify", icon);
		}
	}
	
	private void OnResourceLoaded(string name, UnityEngine.Object obj)
	{
		icon = obj as Texture2D;
	}
}
