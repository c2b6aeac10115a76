/*
 * Keeps at most one running Android media download per item id in a static dictionary, so a
 * download outlives the UI tile that started it. CreateLoader reuses an existing loader or builds
 * one from the resolved remote URL and save name. Each loader removes itself and destroys its
 * GameObject when it finishes or throws.
 */
using UnityEngine;
using System.Collections.Generic;

public class MediaLoaderStorage
{
	private static Dictionary<string, AndroidHttpMediaLoader> loaders = new Dictionary<string, AndroidHttpMediaLoader>();

	public static AndroidHttpMediaLoader GetLoader(string itemId)
	{
		if (loaders.ContainsKey(itemId))
		{
			return loaders[itemId];
		}
		return null;
	}
	
	public static bool IsHaveLoader()
	{
		return (loaders.Count != 0);
	}
	
	public static AndroidHttpMediaLoader CreateLoader(string itemId, string partialUrl)
	{
		AndroidHttpMediaLoader loader = GetLoader(itemId);
		if (loader == null)
		{
			MediaNameReslove nameReslove = new MediaNameReslove(partialUrl);
			loader = AndroidHttpMediaLoader.Create();
			loader.BaseUrl(nameReslove.RemoteUrl());
			loader.SaveFileName(nameReslove.SaveShortName());
			loader.FileResume();
			loader.OnLoadedFinish += 
				delegate (AndroidJavaObject obj) 
				{
					loaders.Remove(itemId);
					GameObject.Destroy(loader.gameObject);
				};
			loader.OnExceptionHappen += 
				delegate (System.Exception obj) 
				{
					loaders.Remove(itemId);
					GameObject.Destroy(loader.gameObject);
				};
			loaders.Add(itemId, loader);
		}
		return loader;
	}
	
	public static void Remove(string itemId)
	{
		if (loaders.ContainsKey(itemId))
		{
			loaders.Remove(itemId);
		}
	}
	
	public static List<string> CollecteDownloadingShortFileNameList()
	{
		List<string> list = new List<string>();
		foreach(KeyValuePair<string, AndroidHttpMediaLoader> kv in loaders)
		{
			// Strips any directory from each save name, so the list holds only the bare names of
			// files still downloading.
			list.Add(System.IO.Path.GetFileName(kv.Value.SaveFileName()));
		}
		return list;
	}
}
