/*
 * Root object that owns one child per resource and drives each child through marker components.
 * AddResource creates the child with a prepare marker, and Load turns each prepared child into an
 * executing one. A finish notice swaps executing for done, and Clear destroys the done children.
 * Children report upward by SendMessageUpwards. Loaded assets reach OnResourceLoaded, and
 * OnFinishLoaded fires once no executing child remains.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AssetBundleManager : MonoBehaviour {
	
	public event Action<string, UnityEngine.Object> OnResourceLoaded;
	
	public event Action OnFinishLoaded;
	
	public GameObject AddResource(AssetBundleResourceParameters param)
	{
		// A null Url throws here.
		if (param.LoadParam.Url.StartsWith("Resource://")) return AddResource<AssetBundleBuildInResource>(param);
		
		return AddResource<AssetBundleResource>(param);
	}
	
	public GameObject AddResource<T>(AssetBundleResourceParameters param) where T : AssetBundleResourceBase
	{
		GameObject resource = new GameObject(param.LoadParam.FileName);
		resource.transform.parent = transform;
		resource.AddComponent<AssetBundlePrepareManager>();
		
		// The component's Awake runs inside AddComponent, before the fields below are set. The
		// values are read only later, when Load runs. RequireComponent on AssetBundleResource also
		// adds its loader and version components at this point.
		var r = resource.AddComponent<T>();
		r.LoaderParamters = param.LoadParam;
		r.Requires = param.Requires;
		r.IsAutoLoad = param.IsAutoLoad;
		
		return resource;
	}
	
	public void Clear()
	{
		// Only finished children are removed; prepared or still-loading ones stay.
		var doneObjects = GetComponentsInChildren<AssetBundleDoneManager>();
		foreach (var component in doneObjects)
		{
			component.Leave();
		}
	}
	
	public float Progress()
	{
		float total = 0f;
		// Averages every progress component below, counting each loader's and each auto-load
		// resource's separately. For example, values 1, 0.5 and 0 give 0.5. The result is 0 when
		// there are none.
		var propress = GetComponentsInChildren<AssetBundleProgress>();
		if (propress.Length == 0) return 0f;
		
		foreach (var p in propress)
		{
			total += p.Value;
		}
		
		return total / propress.LongLength;
	}
	
	public void Load()
	{
		// Each prepare marker removes itself during Load, so a second call only starts children
		// added since the last one.
		var prepareObjects = GetComponentsInChildren<AssetBundlePrepareManager>();
		foreach (var component in prepareObjects)
		{
			component.Load();
		}
	}
	
	private void OnReceiveResourceLoadedNotify(KeyValuePair<string, UnityEngine.Object> resource)
	{
		if (OnResourceLoaded != null)
		{
			OnResourceLoaded(resource.Key, resource.Value);
		}
	}
	
	private void OnReceiveFinishLoadedNotify(AssetBundleResourceBase resource)
	{
		var mgr = resource.GetComponent<AssetBundleExecutingManager>();
		mgr.Done();
		
		// Fires only when the just-finished child was the last executing one.
		if (GetComponentsInChildren<AssetBundleExecutingManager>().Length == 0)
		{
			if (OnFinishLoaded != null)
			{
				OnFinishLoaded();
			}
		}
	}
}
