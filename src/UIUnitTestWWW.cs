/*
 * Debug panel that starts web loaders from a pool proxy: a text request with one POST field, a
 * texture download, and a local text request.
 */
using CasualLib;
using UnityEngine;

public class UIUnitTestWWW : UIUnitTestBase
{
 	public override void OnGUILayout ()
	{
		GUILayoutOption[] layoutOptions = new GUILayoutOption[] { GUILayout.Width(200f), GUILayout.Height(100f) };

		if (GUILayout.Button("Load", layoutOptions))
		{
			WwwTextLoader textLoader = WebLoader<WwwTextLoader, string, WebLoaderPoolProxy>.Create();
			// Both loaders subscribe OnLoadedFinish; overload resolution picks the string or
			// Texture2D version to match each loader's event.
			textLoader.OnLoadedFinish += OnLoadedFinish;

			textLoader.Setup.BaseUrl = "http://game.example/";
			textLoader.Setup.Post.Add("a", "b");
			textLoader.Ready();
		}

		if (GUILayout.Button("WwwTexture", layoutOptions))
		{
			WwwTextureLoader textureLoader = WebLoader<WwwTextureLoader, Texture2D, WebLoaderPoolProxy>.Create();
			textureLoader.Setup.BaseUrl = "http://192.168.200.173:8000/memberphotos/1007_l.jpg";
			textureLoader.OnLoadedFinish += OnLoadedFinish;
			textureLoader.Ready();
		}

        if (GUILayout.Button("LoadLoacalServer", layoutOptions))
        {
            WwwTextLoader textLoader = WebLoader<WwwTextLoader, string, WebLoaderPoolProxy>.Create();
            textLoader.OnLoadedFinish += OnLoadedFinish;

            textLoader.Setup.BaseUrl = "http://127.0.0.1:8080/ddd/aaa/bbb.html";
            textLoader.Ready();
        }

	}

	void OnLoadedFinish(string text)
	{
		Debug.Log(text);
	}

	void OnLoadedFinish(Texture2D texture)
	{
		// Each finished texture spawns a new copy of the Child prefab from Resources and sets it
		// on every UITexture in that copy.
		GameObject prefab = Instantiate(Resources.Load("AssetBundle/Prefab/Child")) as GameObject;
		foreach (UITexture t in prefab.GetComponentsInChildren<UITexture>())
		{
			t.mainTexture = texture;
		}
	}
}
