/*
 * Fetches the player's StarPoint and Ucoin balances for the stored uid through a background web
 * loader that retries and caches in memory. Reload evicts the cached response first, so the next
 * Load goes to the server. OnStartedLoad fires as soon as the request is set up.
 */
using System;
using System.Collections.Generic;
using CasualLib;
using UnityEngine;
using UnityEngine.UI;
using MiniJSON;

public class PlayerMoney : MonoBehaviour
{
	public void Reload()
	{
		WebLoaderMemoryCache<string>.Remove(MainServer.QueryMoneyUrl);
		Load();
	}

	public void Load()
	{
		var webLoadr = WebLoader<WwwTextBackgroindLoader, string, AutoRetryBackgroundWebLoaderPoolProxy>.Create();
		webLoadr.Setup.BaseUrl = MainServer.QueryMoneyUrl;
		webLoadr.Setup.Post.Add ("MemberID", PlayerPrefs.GetString("uid"));
		webLoadr.Setup.IsUsedMemoryCache = true;
		webLoadr.OnLoadedFinish += OnLoadedMoneyFinish;
		webLoadr.Ready();

		if(OnStartedLoad != null)
		{
			OnStartedLoad();
		}
	}

	private void OnLoadedMoneyFinish(string result)
	{
		// Unity's overloaded null check catches a component destroyed before the reply arrived.
		if(this == null)
		{
			return;
		}
		var data = Json.Deserialize(result) as Dictionary<string, object>;
		if(data == null)
		{
			return;
		}
		// A reply missing either field is dropped, and no event fires.
		if(!data.ContainsKey("StarPoint") || !data.ContainsKey("Ucoin"))
		{
			return;
		}
		if(OnLoadedFinish == null)
		{
			return;
		}
		OnLoadedFinish(data["StarPoint"].ToString(), data["Ucoin"].ToString());
	}

	public event Action<string, string> OnLoadedFinish;
	public event Action OnStartedLoad;
}
