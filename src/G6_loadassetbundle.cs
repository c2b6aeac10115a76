/*
 * Downloads a round's asset bundles and stores each loaded object in mResources by name, where the
 * animation and answer classes look them up. loadasset reads G6_MainGame.alldata, so it must run
 * after the quiz JSON is stored. It builds bundleDefine from the image and sound names the
 * questions use, then registers the quiz bundle with those requirements plus four fixed WaterBall
 * bundles, and starts AssetBundleManager. Update drives the load bar, and OnFinishLoaded passes
 * control to G6_MainGame.SetAni.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

[RequireComponent(typeof(AssetBundleManager))]
public class G6_loadassetbundle : Flow {
    private AssetBundleManager mLoader;

    private Dictionary<string, System.Type> bundleDefine;

    private JsonData alldata;
    public Dictionary<string, UnityEngine.Object> mResources = new Dictionary<string, UnityEngine.Object>();
    /// <summary>
    /// Holds the full file names already registered, joined with commas, so each name is added to
    /// bundleDefine only once; Dictionary.Add throws on a repeated key.
    /// </summary>
    private string memarr = string.Empty;
    public GameLoadbar loadbar;
    public static G6_loadassetbundle assetcn_2;

    void Awake()
    {
        assetcn_2 = this.gameObject.GetComponent<G6_loadassetbundle>();
        mLoader = GetComponent<AssetBundleManager>();
        // The manager is added if missing, and its events are subscribed in Awake, before
        // loadasset can start a load.
        if (mLoader == null)
        {
            mLoader = gameObject.AddComponent<AssetBundleManager>();
        }
        mLoader.OnResourceLoaded += OnResourceLoaded;
        mLoader.OnFinishLoaded += OnFinishLoaded;
    }

    void Update(){
        // Maps progress onto load bar frames starting at 30. A progress of 0.5 gives 30 +
        // (int)34.5 = 64, and a progress of 1 gives 99. Nothing is sent while progress is 0.
        if(mLoader.Progress() > 0){
            loadbar.goframe(30+(int)(mLoader.Progress() * 69));
        }
    }

    public void loadasset(){
        // Resets the name record, the requirement map and the loaded objects, and destroys loader
        // objects left from an earlier call, so every round starts empty.
        memarr = string.Empty;

        alldata = G6_MainGame.alldata;
        bundleDefine = new Dictionary<string, System.Type>();
        mResources.Clear();

        AssetBundleLoader[] loaderObjects = mLoader.GetComponentsInChildren<AssetBundleLoader>();
        foreach (AssetBundleLoader loaderObj in loaderObjects)
        {
            Destroy(loaderObj.gameObject);
        }
        setbundletype("ans");
        setbundletype("wrans");
        setbundletype("ques");

        addqtipbundle();

        // Only the quiz bundle gets Requires set to bundleDefine. While a quiz is in progress, its
        // URL uses the saved bundle name; otherwise it uses the QuizL bundle numbered by
        // LevelEarthSetting.FocusLevel.
        if (QuizSaveData.IsPlayingQuiz)
        {
            AssetBundleResourceParameters resourceParameter = new AssetBundleResourceParameters();
            resourceParameter.LoadParam.Url = CDNServer.AssetBundleHost + QuizSaveData.AssetBundleName;
            resourceParameter.LoadParam.ExceptionHandlers.Add(typeof(UIWwwLoaderManualRetry));
            resourceParameter.Requires = bundleDefine;
            mLoader.AddResource(resourceParameter).AddComponent<TestFirstDownLoad>().startCounting();
        }
        else
        {
            AssetBundleResourceParameters resourceParameter = new AssetBundleResourceParameters();
            resourceParameter.LoadParam.Url = CDNServer.AssetBundleHost+ string.Format("QuizL{0}.unity3d", LevelEarthSetting.FocusLevel);
            resourceParameter.LoadParam.ExceptionHandlers.Add(typeof(UIWwwLoaderManualRetry));
            resourceParameter.Requires = bundleDefine;
            mLoader.AddResource(resourceParameter).AddComponent<TestFirstDownLoad>().startCounting();
        }

        AssetBundleResourceParameters resourceParameterBG = new AssetBundleResourceParameters();
        resourceParameterBG.LoadParam.Url = CDNServer.AssetBundleHost + "WaterBall_BG.unity3d";
        resourceParameterBG.LoadParam.ExceptionHandlers.Add(typeof(UIWwwLoaderManualRetry));

        AssetBundleResourceParameters resourceParameterCA = new AssetBundleResourceParameters();
        resourceParameterCA.LoadParam.Url = CDNServer.AssetBundleHost + "WaterBall_Canon.unity3d";
        resourceParameterCA.LoadParam.ExceptionHandlers.Add(typeof(UIWwwLoaderManualRetry));

        AssetBundleResourceParameters resourceParameterTA = new AssetBundleResourceParameters();
        resourceParameterTA.LoadParam.Url = CDNServer.AssetBundleHost + "WaterBall_TA.unity3d";
        resourceParameterTA.LoadParam.ExceptionHandlers.Add(typeof(UIWwwLoaderManualRetry));

        AssetBundleResourceParameters resourceParameterMON = new AssetBundleResourceParameters();
        resourceParameterMON.LoadParam.Url = CDNServer.AssetBundleHost + "WaterBall_Monster.unity3d";
        resourceParameterMON.LoadParam.ExceptionHandlers.Add(typeof(UIWwwLoaderManualRetry));
        // All five resources are registered before the single Load call starts them.
        mLoader.AddResource(resourceParameterCA).AddComponent<TestFirstDownLoad>().startCounting();
        mLoader.AddResource(resourceParameterBG).AddComponent<TestFirstDownLoad>().startCounting();
        mLoader.AddResource(resourceParameterTA).AddComponent<TestFirstDownLoad>().startCounting();
        mLoader.AddResource(resourceParameterMON).AddComponent<TestFirstDownLoad>().startCounting();
		mLoader.Load();

    }

    /// <summary>
    /// ans and wrans names count as images only when the question's atype is "P". For other tags,
    /// qtype "P" means images, "S" means sounds, and any other value adds nothing.
    /// </summary>
    void setbundletype(string arraytag){
        for (int i = 0; i < alldata["question"]["ques"].Count; i++)
        {
            JsonData ansalljd = alldata["question"]["ques"][i][arraytag];
            if (arraytag == "ans" || arraytag == "wrans")
            {
                if ((string)alldata["question"]["ques"][i]["atype"] == "P")
                {
                    setbundlydic(ansalljd, ".jpg");
                }

            }else{
                if((string)alldata["question"]["ques"][i]["qtype"] == "P"){
                    setbundlydic(ansalljd,".jpg");
                }else if((string)alldata["question"]["ques"][i]["qtype"] == "S")
                {
                    setbundlydic(ansalljd,".mp3");
                }
            }
        }
    }

    void addqtipbundle()
    {
        for (int i = 0; i < alldata["question"]["ques"].Count; i++)
        {
            string sss = (string)alldata["question"]["ques"][i]["qdsound"];
            // Questions without a qdsound are skipped. A name with ".mp3" missing, or found at
            // index 0, registers nothing.
            if (string.IsNullOrEmpty(sss))
            {
                continue;
            }
            int indexext = sss.IndexOf(".mp3");

            if (indexext > 0)
            {
                string strname = sss.Substring(0,indexext);

                if (memarr.IndexOf("," + sss) == -1)
                {
                    memarr += "," + sss;
                    Debug.Log(strname);
                    bundleDefine.Add(strname, typeof(AudioClip));
                }
            }
        }
    }

    /// <summary>
    /// Registers each entry under its part before typetag: as a Texture2D for ".jpg" and as an
    /// AudioClip otherwise. Every entry must contain typetag, because an IndexOf of -1 makes
    /// Substring throw.
    /// </summary>
    void setbundlydic(JsonData ansa,string typetag){
        for (int i = 0; i < ansa.Count; i++)
        {
            string ansachild = (string)ansa[i];
            int indexext = ansachild.IndexOf(typetag);
            string pngName = ansachild.Substring(0,indexext);
            if(memarr.IndexOf("," + ansachild) == -1){
                memarr += "," + ansachild;
                if(typetag == ".jpg"){
                    bundleDefine.Add(pngName, typeof(Texture2D));
                }else{
                    Debug.Log("lalalalaalalalalaalal===="+pngName);
                    bundleDefine.Add(pngName, typeof(AudioClip));
                }
            }   
        }
    }

    private void OnResourceLoaded(string name, Object obj)
    {
        Debug.Log(string.Format("OnResourceLoaded : ( name, obj) => ({0}, {1})", name, obj));
        // The first object loaded under a name is kept; later objects with the same name are
        // ignored.
        if (!mResources.ContainsKey(name))
        {
            mResources.Add(name,obj);
        }
    }

    private void OnWwwError(AssetBundleResource resource, string message)
    {
        Debug.Log("Reload after 5 second !!!!");
    }

    private void OnFinishLoaded()
    {
        // mIsComplete is set before G6_MainGame.SetAni runs. The pretest title appears only when a
        // quiz is in progress and NowPlayingQuizID is 0.
        mIsComplete = true;
        G6_MainGame.Maingameobject.GetComponent<G6_MainGame>().SetAni();
        Debug.Log("Done !!!!"+Time.realtimeSinceStartup+"");

        if (QuizSaveData.IsPlayingQuiz && QuizSaveData.NowPlayingQuizID == 0)
        {
            Instantiate(Resources.Load("FreeGames/PretestTitle"));
        }
    }

}
