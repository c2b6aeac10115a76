/*
 * Debug panel that times three ways of loading through the attached AssetBundleManager: one bundle
 * from the CDN host, every file in a local ItemIcon folder, or a Resource-prefixed bundle. Each
 * button clears earlier results and the loader, queues resources, starts loading and records the
 * start time. OnResourceLoaded collects loaded objects by name, the panel then offers clone
 * buttons or a preview for known names, and OnFinishLoaded logs the elapsed seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[RequireComponent(typeof(AssetBundleManager))]
public class UIUnitTestAssetBundle : UIUnitTestBase
{
    private AssetBundleManager mLoader;

    private float mStartExecuteTime;

    private Dictionary<string, UnityEngine.Object> mResources = new Dictionary<string, UnityEngine.Object>();

 	public override void OnGUILayout ()
	{
		GUILayoutOption[] layoutOptions = new GUILayoutOption[] { GUILayout.Width(200f), GUILayout.Height(100f) };

		GUILayout.BeginVertical("Box");
		GUILayout.Label("Load...");

		GUILayout.BeginHorizontal();


		if (GUILayout.Button("AssetBundle All In One File", layoutOptions))
		{
            mResources.Clear();
            mLoader.Clear();
			// Clearing the cache makes this run download the bundle instead of reusing a cached
			// copy.
			Caching.CleanCache();

			AssetBundleResourceParameters param = new AssetBundleResourceParameters();
			param.LoadParam.Url = CDNServer.AssetBundleHost + "QuizL6.unity3d";
			param.LoadParam.ExceptionHandlers.Add(typeof(UIWwwLoaderManualRetry));
			param.IsAutoLoad = false;
			mLoader.AddResource(param);
			mLoader.Load();

            mStartExecuteTime = Time.realtimeSinceStartup;
		}
		if (GUILayout.Button("AssetBundle Many Small File", layoutOptions))
		{
            mResources.Clear();
            mLoader.Clear();
			Caching.CleanCache();

			// Reads from an AssetBundle/ItemIcon folder beside the Assets folder;
			// Directory.GetFiles throws if that folder is missing.
			string[] manyFiles = Directory.GetFiles(Application.dataPath + "/../AssetBundle/ItemIcon");
			foreach (string file in manyFiles)
			{
				AssetBundleResourceParameters param = new AssetBundleResourceParameters();
				param.LoadParam.Url = "file:///" + file;
				// One resource per file, so the measured time covers many small requests.
				mLoader.AddResource(param);
			}
			mLoader.Load();
            mStartExecuteTime = Time.realtimeSinceStartup;
		}
		if (GUILayout.Button("Resource", layoutOptions))
		{
            mResources.Clear();
            mLoader.Clear();
			Dictionary<string, Type> requires = new Dictionary<string, Type>();
            requires.Add("Child", typeof(GameObject));

			AssetBundleResourceParameters param = new AssetBundleResourceParameters();
			param.LoadParam.Url = "Resource://Prefab.unity3d";
			param.LoadParam.Version = 0;
			param.LoadParam.Crc = 0;
			param.Requires = requires;
			mLoader.AddResource(param);
			mLoader.Load();
            mStartExecuteTime = Time.realtimeSinceStartup;
		}

		GUILayout.EndHorizontal();
		GUILayout.EndVertical();


		GUILayout.BeginVertical("Box");
		GUILayout.Label("Load result...");



		// Redrawn on every OnGUI pass, so the label follows loading progress as it runs.
		GUILayout.Label(mLoader.Progress().ToString());



		GUILayout.BeginHorizontal();

        // Clone buttons and the preview appear only once assets with these exact names have
        // arrived.
        if (mResources.ContainsKey("Cube"))
        {
            if (GUILayout.Button("Clone Cube", layoutOptions))
            {
                Instantiate(mResources["Cube"]);
            }
        }

        if (mResources.ContainsKey("Cube1"))
        {
            if (GUILayout.Button("Clone Cube1", layoutOptions))
            {
                Instantiate(mResources["Cube1"]);
            }
        }

        if (mResources.ContainsKey("icons"))
        {
			GUILayout.Box(mResources["icons"] as Texture2D, GUILayout.Width(100f), GUILayout.Height(100f));
        }
        
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }

    private void Awake()
    {
        mLoader = GetComponent<AssetBundleManager>();
		mLoader.OnResourceLoaded += OnResourceLoaded;
		mLoader.OnFinishLoaded += OnFinishLoaded;
    }

	void OnResourceLoaded(string name, UnityEngine.Object obj)
	{
        Debug.Log(string.Format("OnResourceLoaded : (name, obj) => ({0}, {1})", name, obj));
		// If two resources report the same name, the first object is kept and later ones are
		// dropped.
		if (!mResources.ContainsKey(name))
		{
            Debug.Log(obj);
            mResources.Add(name, obj);
		}
	}

	void OnFinishLoaded()
	{
        // Time since the last button press; realtimeSinceStartup is unaffected by time scale.
        float executTime = Time.realtimeSinceStartup - mStartExecuteTime;
        Debug.Log(string.Format("Done Execute Time :{0}", executTime));
	}
}
