/*
 * Downloads the current question bundle and three shared bundles, and collects every loaded asset
 * into mResources by name for the board and animation scripts. loadasset reads
 * G5_MainGame.alldata, destroys any earlier loaders, and builds bundleDefine from each picture and
 * sound file the questions name. It then queues all four bundles and starts loading. Update maps
 * load progress onto the load bar, and OnFinishLoaded marks the flow complete and calls the main
 * game's SetAni.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

[RequireComponent(typeof(AssetBundleManager))]
public class G5_loadassetbundle : Flow {
    private AssetBundleManager mLoader;

    /// <summary>
    /// Static reference to this component, assigned in Awake.
    /// </summary>
    public static G5_loadassetbundle assetcn_2;

    
    private Dictionary<string, System.Type> bundleDefine;

    private JsonData alldata;

    public GameLoadbar loadbar;
    public Dictionary<string, UnityEngine.Object> mResources = new Dictionary<string, UnityEngine.Object>();

    /// <summary>
    /// Comma-joined list of file names already added to bundleDefine, used to skip repeated names.
    /// </summary>
    private string memarr = string.Empty;
    void Awake () {
		assetcn_2 = gameObject.GetComponent<G5_loadassetbundle>();
		mLoader = GetComponent<AssetBundleManager>();

		if(mLoader == null) {
			mLoader = gameObject.AddComponent<AssetBundleManager>();
		}		
		
		// The handlers are subscribed once in Awake, so every loadasset call reports through them.
		mLoader.OnResourceLoaded += OnResourceLoaded;
		mLoader.OnFinishLoaded += OnFinishLoaded;
		
		
	}

	void Update () {
		// Maps progress onto bar frames 30 to 99. For example, progress 0.5 gives 30 + (int)34.5 =
		// 64. Nothing is drawn while progress is 0.
		if(mLoader.Progress()>0)
		{
			loadbar.goframe(30+(int)(mLoader.Progress()*69));
		}
	}
    public void loadasset()
    {
		memarr=string.Empty;
		alldata=G5_MainGame.alldata;
		bundleDefine = new Dictionary<string, System.Type>();
		
		// Emptying mResources and destroying the child loaders lets a later call start clean
		// instead of keeping the previous question set's assets.
		mResources.Clear();
		
		foreach(AssetBundleLoader al in mLoader.GetComponentsInChildren<AssetBundleLoader>()) {
			Destroy(al.gameObject);
			
		}

		// bundleDefine must be filled before the question bundle is queued below, because its
		// Requires is set to this dictionary.
		setbundletype("ans");
		setbundletype("wrans");
		setbundletype("ques");
		addqtipbundle();
        if (QuizSaveData.IsPlayingQuiz)
        {

            var resourcedefine = new AssetBundleResourceParameters();
            // A saved quiz names its bundle directly. Otherwise the URL is built from the focused
            // level, so level 3 gives the host followed by QuizL3.unity3d.
            resourcedefine.LoadParam.Url = CDNServer.AssetBundleHost + QuizSaveData.AssetBundleName;
            resourcedefine.LoadParam.ExceptionHandlers.Add(typeof(UIWwwLoaderManualRetry));
            resourcedefine.Requires = bundleDefine;
            mLoader.AddResource(resourcedefine).AddComponent<TestFirstDownLoad>().startCounting();

        }
        else
        {
            var resourcedefine = new AssetBundleResourceParameters();
            resourcedefine.LoadParam.Url = string.Format("{0}QuizL{1}.unity3d", CDNServer.AssetBundleHost, LevelEarthSetting.FocusLevel);
            resourcedefine.LoadParam.ExceptionHandlers.Add(typeof(UIWwwLoaderManualRetry));
            resourcedefine.Requires = bundleDefine;
            mLoader.AddResource(resourcedefine).AddComponent<TestFirstDownLoad>().startCounting();
        }
        // The TA, bomb and background bundles are queued without a Requires list.
        var resourcedefinet1 = new AssetBundleResourceParameters();
        resourcedefinet1.LoadParam.Url = CDNServer.AssetBundleHost + "Combo_TA.unity3d";
        resourcedefinet1.LoadParam.ExceptionHandlers.Add(typeof(UIWwwLoaderManualRetry));
        var resourcedefinet2 = new AssetBundleResourceParameters();
        resourcedefinet2.LoadParam.Url = CDNServer.AssetBundleHost + "Combo_bomb.unity3d";
        resourcedefinet2.LoadParam.ExceptionHandlers.Add(typeof(UIWwwLoaderManualRetry));
        var resourcedefinet3 = new AssetBundleResourceParameters();
        resourcedefinet3.LoadParam.Url = CDNServer.AssetBundleHost + "Combo_BG.unity3d";
        resourcedefinet3.LoadParam.ExceptionHandlers.Add(typeof(UIWwwLoaderManualRetry));
		mLoader.AddResource(resourcedefinet1).AddComponent<TestFirstDownLoad>().startCounting();
		mLoader.AddResource(resourcedefinet2).AddComponent<TestFirstDownLoad>().startCounting();
		mLoader.AddResource(resourcedefinet3).AddComponent<TestFirstDownLoad>().startCounting();
		
        // Loading starts only after all four resources are queued.
        mLoader.Load();
    }

	void setbundletype(string arraytag){
		// For ans and wrans, only picture answers (atype P) register files. For ques, P questions
		// register .jpg files and S questions register .mp3 files, so text entries add nothing.
		for (int serial = 0; serial < alldata["question"]["ques"].Count; serial++) {
			JsonData boardarraytype = alldata["question"]["ques"][serial][arraytag];
			if(arraytag=="ans"||arraytag=="wrans"){
				if((string)alldata["question"]["ques"][serial]["atype"]=="P"){
					setbundlydic(boardarraytype,".jpg");
				}
			}else{
				if((string)alldata["question"]["ques"][serial]["qtype"]=="P"){
					setbundlydic(boardarraytype,".jpg");
				}else if((string)alldata["question"]["ques"][serial]["qtype"]=="S"){
					setbundlydic(boardarraytype,".mp3");
					Debug.Log("tttttttttttttttttttttttttttttttttttttttttttttttt");
				}
			}
		}
	}
	
	void addqtipbundle(){
		for (int serial = 0; serial < alldata["question"]["ques"].Count; serial++) {
			string str = (string)alldata["question"]["ques"][serial]["qdsound"];
			// Empty sound names are skipped, and so is any name where ".mp3" is missing or starts
			// at index 0, since strint is then not above 0.
			if(string.IsNullOrEmpty(str))
				continue;
			int strint=str.IndexOf(".mp3");
			if(strint>0){
				string strpath=str.Substring(0, strint);
				// One file can appear in several questions. This check keeps Dictionary.Add from
				// being called twice for the same key, which would throw.
				if(memarr.IndexOf(","+str)==-1){
					memarr=memarr+","+str;
					Debug.Log(strpath);
					bundleDefine.Add(strpath, typeof(AudioClip));
					
				}
			}
		}
	}
	
	void setbundlydic(JsonData ansa,string typetag){
		for (int j = 0; j < ansa.Count; j++) {
			
			string str = (string)ansa[j];
			int strint=str.IndexOf(typetag);
			// The key is the text before the extension, so "cat.jpg" becomes "cat", which is the
			// name G5_anscontrol looks up.
			string strpath=str.Substring(0, strint);
			if(memarr.IndexOf(","+str)==-1){
				memarr=memarr+","+str;
				Debug.Log("----------------------------------------///"+typetag);
				// Pictures are registered as Texture2D, and everything else as AudioClip.
				if(typetag==".jpg"){
				Debug.Log("----------------------------------------"+strpath);
				bundleDefine.Add(strpath, typeof(Texture2D));
				}else{
				Debug.Log("lalalalaalalalalaalal===="+strpath);
				bundleDefine.Add(strpath, typeof(AudioClip));
				}
			}
		}
	}
	
    void OnResourceLoaded(string name, Object obj) {

        Debug.Log(string.Format("OnResourceLoaded : ( name, obj) => ({0}, {1})", name, obj));
       
		if(obj == null) {
			print("kllllllllllllllllllllllllllllllllllllllllllll");
		}

	
        // Only the first asset under a name is kept, and a later asset with the same name is
        // ignored. A null asset is still stored.
        if(!mResources.ContainsKey(name)) {
        	mResources.Add(name, obj);
			
		}
        
    }


    void OnWwwError(AssetBundleResource resource, string message) {
        Debug.Log("Reload after 5 second !!!!");
    }
    void OnFinishLoaded() {
        
		// mIsComplete belongs to the Flow base class and is set before the main game's SetAni is
		// called.
		mIsComplete = true;
		G5_MainGame.Maingameobject.GetComponent<G5_MainGame>().SetAni();
		Debug.Log("Done !!!!" + Time.realtimeSinceStartup);
        // The pretest title is shown only during a saved quiz when NowPlayingQuizID is 0.
        if (QuizSaveData.IsPlayingQuiz && QuizSaveData.NowPlayingQuizID==0)
        {

            GameObject.Instantiate(Resources.Load("FreeGames/PretestTitle")); 
        }

    }
}
