/*
 * Answers the page's question for the child's media files (OnReceiveFileListNotify?callback=fn)
 * with fn({"Song":[..],"Story":[..],"Downloading":[..]}): the downloaded songs and stories and the
 * files still downloading.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UIWebBrowser))]
public class WebViewFileListReceiver : MonoBehaviour
{
	void OnReceiveFileListNotify(UniWebViewMessage message)
	{
		var files = new Dictionary<string, object>();
		files.Add("Song", MovieManager.GetSongs());
		files.Add("Story", MovieManager.GetStories());
		files.Add("Downloading", MediaLoaderStorage.CollecteDownloadingShortFileNameList());
		GetComponent<UIWebBrowser>().Reply(message, files);
	}
}
