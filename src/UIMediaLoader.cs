/*
 * Drives one lobby media tile: it dims the thumbnail until the file exists locally, shows live
 * download progress, and on click plays, pauses or starts a download. Downloads are owned by
 * MediaLoaderStorage and keyed by ItemId, so a tile rebuilt in the middle of a download reattaches
 * to the running loader in Start. The finish and error callbacks clear the loader field, and
 * Update and OnItemClick test that field to decide the tile's state. A tile marked deleted first
 * goes through a child-lock dialog, which calls Redownload by name when it succeeds.
 */
using System;
using UnityEngine;

public class UIMediaLoader : UILobbyMenuItemClickHandler
{
	public string PartialUrl;
	public string ItemId;
	
	private UITexture _itemImage;
	// Cache UITexture Component
	private UITexture itemImage
	{
		get 
		{
			if (_itemImage == null)
			{
				_itemImage = transform.FindChild("ImageTexture").gameObject.GetComponent<UITexture>();
			}	
			return _itemImage;
		}
	}

	private GameObject _deleteObject;
	private GameObject deleteObject
	{
		get 
		{
			if (_deleteObject == null)
			{
				_deleteObject = transform.FindChild("Deleted").gameObject;
			}	
			return _deleteObject;
		}
	}
	
	private GameObject _loadingObject;
	private GameObject loadingObject
	{
		get 
		{
			if (_loadingObject == null)
			{
				_loadingObject = transform.FindChild("LoadingObject").gameObject; 
			}	
			return _loadingObject;
		}
	}
	
	private UILabel _loadingTxt;
	private UILabel loadingTxt
	{
		get 
		{
			if (_loadingTxt == null)
			{
				_loadingTxt = loadingObject.transform.FindChild("Loadingtext").gameObject.GetComponent<UILabel>();
			}	
			return _loadingTxt;
		}
	}

	private UISprite _downloadBar;
	private UISprite downloadBar
	{
		get 
		{
			if (_downloadBar == null)
			{
				_downloadBar = loadingObject.transform.FindChild("DownloadBar").gameObject.GetComponent<UISprite>();
			}	
			return _downloadBar;
		}
	}

	private UISprite _downloadPause;
	private UISprite downloadPause
	{
		get 
		{
			if (_downloadPause == null)
			{
				_downloadPause = loadingObject.transform.FindChild("DownloadPause").gameObject.GetComponent<UISprite>();
			}	
			return _downloadPause;
		}
	}
	
	private AndroidHttpMediaLoader loader;
	
	void Start()
	{
		if (MediaUtility.IsFileExist(PartialUrl))
		{
			itemImage.alpha = 1f;
		}
		else
		{
			itemImage.alpha = 0.5f;
		}
		loader = MediaLoaderStorage.GetLoader(ItemId);
		if (loader != null)
		{
			loadingObject.SetActive(true);
			downloadPause.gameObject.SetActive(false);
			loader.OnLoadedFinish += OnMediaLoadedFinish;
			loader.OnExceptionHappen += OnMediaExceptionHappen;
		}		
	}

    
	void Update()
	{
		if (loader != null)
		{
			itemImage.alpha = 0.5f;
			// Until the server has responded, progress is unknown, so the bar stays empty and a
			// text placeholder is shown.
			if (loader.IsResponsed())
			{
				var progress = Progress();
				// Progress is a fraction from 0 to 1, so 0.374 becomes 37.4, which Convert rounds
				// to 37%.
				loadingTxt.text = string.Format("{0}%", Convert.ToInt32(100f * progress));
				downloadBar.GetComponent<UISprite>().fillAmount = progress;
			}
			else
			{
				downloadBar.GetComponent<UISprite>().fillAmount = 0;
				loadingTxt.text = "Loading...";
			}
		}
	}
	
	void OnDestroy()
	{
		// The loader outlives this tile in MediaLoaderStorage, so unsubscribing stops it from
		// calling back into a destroyed component.
		if (loader != null)
		{
			loader.OnLoadedFinish -= OnMediaLoadedFinish;
			loader.OnExceptionHappen -= OnMediaExceptionHappen;
		}
	}

	/// <summary>
	/// Static so that all tiles share one toast; a blocked click creates a toast only while this
	/// field is null.
	/// </summary>
	static UIWwwLoaderToast toast = null;

	private bool IsShowWifiOnlyToast()
	{
		return (NetworkDetector.IsIn3G() && ParentSetting.IsWifiOnly());
	}

	/// <summary>
	/// Checks run in order: deleted item, wifi-only block, file already present (play it), and then
	/// either cancelling the active download or starting a new one.
	/// </summary>
	public override void OnItemClick()
	{
		if (deleteObject.activeSelf)
		{
			Daemon<CUIManager>.Instance.UIDialog(null, CommonData.UIContent(700001), 
				string.Empty, string.Empty, 
				new CUIMessageBox.OKEventHandler(this.ChildLock));
			return;
		}
		if (IsShowWifiOnlyToast())
		{
			if (toast == null)
			{
				toast = UIAlert.AddToast();
				toast.Message = CommonData.UIContent(400010);
			}
			return;
		}
		if (MediaUtility.IsFileExist(PartialUrl))
		{
			MovieManager.Play(ItemId);
			return;
		}
		if (loader != null)
		{
			Pause();
		}
		else
		{
			Download();
		}
	}
	
	private void Pause()
	{
		// The loader field stays set here; only the finish or error callback clears it.
		loader.Cancel();
	}
	
	private void ChildLock()
	{
		GameObject lockControl = Instantiate(Resources.Load("ChildLock/ChildLock")) as GameObject;
		ChildLockControl lock_handler = lockControl.GetComponent<ChildLockControl>();
		// ChildLockControl invokes Redownload by this string on this GameObject, so renaming that
		// method breaks the unlock path.
		lock_handler.FunctionName = "Redownload";
		lock_handler.GameObjectSendName = gameObject;
	}

	private void OnMediaLoadedFinish(AndroidJavaObject obj)
	{
		loader = null;
		loadingObject.SetActive(false);
		itemImage.alpha = 1f;
		// UINewTag must be on the same GameObject; otherwise GetComponent returns null and this
		// call throws.
		GetComponent<UINewTag>().Reflash();
	}	
	
	private void OnMediaExceptionHappen(Exception obj)
	{
		loader = null;
		downloadPause.gameObject.SetActive(true);
	}
	
	private float Progress()
	{
		return loader.Progress();
	}
	
	private void Download()
	{
		loadingObject.SetActive(true);
		downloadPause.gameObject.SetActive(false);
		loader = MediaLoaderStorage.CreateLoader(ItemId, PartialUrl);
		loader.OnLoadedFinish += OnMediaLoadedFinish;
		loader.OnExceptionHappen += OnMediaExceptionHappen;
		loader.Load();
	}
	
	private void Redownload()
	{
		// Asks the server to drop the item from the deleted list, then patches the cached display
		// list so the change shows without a refetch.
		var param = new System.Collections.Generic.Dictionary<string, string>();
		param.Add("MemberID", PlayerPrefs.GetString("uid"));
		param.Add("ItemID", ItemId);
		var str = MiniJSON.Json.Serialize(param);

		var loader = CasualLib.WebLoader<WwwTextLoader, string, WebLoaderPoolProxy>.Create();
		loader.Setup.BaseUrl = MainServer.Url + "lobby/RemoveDeletedList";
		loader.Setup.Post.Add("params", str);
		loader.Load();

		// Removes every y- substring from this GameObject's name.
		name = name.Replace("y-", string.Empty);
		deleteObject.SetActive(false);
		
		var cacheKey = MainServer.ParentDisplayListAllUrl;
		var cacheData = CasualLib.WebLoaderMemoryCache<string>.Get(cacheKey);
		var cacheDictionary = MiniJSON.Json.Deserialize(cacheData) as System.Collections.Generic.Dictionary<string, object>;
		var deleteData = (System.Collections.Generic.List<object>) cacheDictionary["DeletedSongAndStoryList"];
		// The break right after Remove is required, because changing a List while foreach walks it
		// throws on the next step.
		foreach (object obj in deleteData) 
		{
			if (obj.ToString() == ItemId) 
			{
				deleteData.Remove (obj);
				break;
			}
		}
		var result = MiniJSON.Json.Serialize(cacheDictionary);
		CasualLib.WebLoaderMemoryCache<string>.Set(cacheKey, result);
		
		// The download starts without waiting for the server request above to complete.
		Download();
	}
}
