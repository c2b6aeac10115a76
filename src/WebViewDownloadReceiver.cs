/*
 * Takes the page's request to download and play a song or story
 * (OnReceiveDownloadNotify?ItemID=..&URL=..&Type=song|story): the item joins the media catalogue
 * and plays at once when its file is there, else after its download; the parent's Wi-Fi-only
 * setting blocks downloads on a mobile network, as on the lobby tiles.
 */
using UnityEngine;

public class WebViewDownloadReceiver : MonoBehaviour
{
	void OnReceiveDownloadNotify(UniWebViewMessage message)
	{
		string itemId, url, type;
		if (!message.args.TryGetValue("ItemID", out itemId) || !message.args.TryGetValue("URL", out url)) {
			return;
		}
		if (message.args.TryGetValue("Type", out type) && type == "story") {
			MovieManager.SetSingleStory(itemId, url);
		} else {
			MovieManager.SetSingleSong(itemId, url);
		}
		if (MediaUtility.IsFileExist(url)) {
			MovieManager.Play(itemId);
		} else if (NetworkDetector.IsIn3G() && ParentSetting.IsWifiOnly()) {
			UIAlert.AddToast().Message = CommonData.UIContent(400010);
		} else if (MediaLoaderStorage.GetLoader(itemId) == null) {
			AndroidHttpMediaLoader loader = MediaLoaderStorage.CreateLoader(itemId, url);
			loader.OnLoadedFinish += obj => MovieManager.Play(itemId);
			loader.Load();
		}
	}
}
