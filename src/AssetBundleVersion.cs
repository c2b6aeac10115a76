/*
 * Looks up version info for a bundle file in a Version.xml list kept in static fields shared by
 * every instance. The first Load starts the one download, and every Load then waits a frame at a
 * time until parsing fills the list. The answer goes by SendMessage to this object. Unknown file
 * names get default info.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Xml;
using CasualLib;
using System.Collections.Generic;

public class AssetBundleVersion : MonoBehaviour {
	
	private static Dictionary<string, AssetBundleVersionInfo> mInfo = null;
	private static bool mIsLoading = false;

	public IEnumerator Load(string filename)
	{
		if (mInfo == null)
		{
			if (!mIsLoading)
			{
				// Blocks other coroutines from starting a second download while one is running.
				mIsLoading = true;
				
				string url = CDNServer.AssetBundleHost + "Version.xml";
				var loader = WebLoader<WwwTextLoader, string, WebLoaderPoolProxy>.Create();
				loader.Setup.BaseUrl = url;
				loader.SetLoadingSpinner(new WwwLoadingSpinner(CommonData.UIContent(400002)));
				loader.AddExceptionHandler<UIWwwLoaderManualRetry>();
				loader.OnLoadedFinish += OnLoadedSuccess;
				loader.Ready();
			}
		
			// Loops every frame until OnLoadedSuccess sets mInfo; no other path ends this wait.
			while (mInfo == null)
			{
				yield return null;
			}
		}
		
		if (mInfo.ContainsKey(filename))
		{
			SendMessage("OnReceiveAssetBundleVersionLoadedNotify", mInfo[filename]);
			yield break;
		}
		
		SendMessage("OnReceiveAssetBundleVersionLoadedNotify", new AssetBundleVersionInfo());
	}
	
	private void OnLoadedSuccess(string content)
	{
		mInfo = new Dictionary<string, AssetBundleVersionInfo>();
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml(content);
		
		foreach (XmlNode node in doc.SelectNodes("Version/Info"))
		{
			// Convert throws on non-numeric text, and a repeated FileName makes Add throw. Either
			// leaves the list partly filled and mIsLoading still true.
			int version = Convert.ToInt32(node.SelectSingleNode("Version").InnerText);
			string md5 = node.SelectSingleNode("MD5").InnerText;
			uint crc = Convert.ToUInt32(node.SelectSingleNode("CRC").InnerText);
			
			AssetBundleVersionInfo info = new AssetBundleVersionInfo();
			info.Version = version;
			info.CRC = crc;
			info.MD5 = md5;
			
			string filename = node.SelectSingleNode("FileName").InnerText;
			mInfo.Add(filename, info);
		}
		
		mIsLoading = false;
	}
}
