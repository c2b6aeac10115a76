/*
 * Builds and runs one asset bundle download holding the question pictures and sounds listed in
 * G1_MainGame.alldata. loadasset clears earlier results and loader children, collects each needed
 * asset name with its Unity type into bundleDefine, picks the bundle URL and starts the
 * AssetBundleManager. Each loaded asset lands in mResources, keyed by its file name without
 * extension, where G1_quescontrol reads it. Update drives the load bar from the manager's
 * progress, and OnFinishLoaded marks the flow complete.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

[RequireComponent(typeof(AssetBundleManager))]
public class G1_loadassetbundle : Flow {

	private AssetBundleManager mLoader;

	public Dictionary<string,UnityEngine.Object>  mResources =new Dictionary<string,UnityEngine.Object>();

	private Dictionary<string, Type> bundleDefine;
	
	private JsonData alldata;

	private string memarr =string.Empty;
	
	public GameLoadbar loadbar;
	
	void Awake(){
		mLoader = GetComponent<AssetBundleManager>();
		if (mLoader == null)
		{
			mLoader = gameObject.AddComponent<AssetBundleManager>();
		}
		
		mLoader.OnResourceLoaded += OnResourceLoaded;
		mLoader.OnFinishLoaded += OnFinishLoaded;
	}
	
	void Update () {
		if (mLoader.Progress() > 0){
			// Maps progress 0..1 onto frames 30 to 99; for example 0.5 gives 30+34=64. Frame 100
			// is left for OnFinishLoaded.
			loadbar.goframe(30+(int)(mLoader.Progress()*69));
		}
	}
	
	

	public void loadasset(){
		Debug.Log("55555555555555555555555555555555555555555555555555555555555");
		// memarr is a comma-joined list of names already added, checked before each
		// Dictionary.Add, which would throw on a repeated key.
		memarr = string.Empty;
		alldata = G1_MainGame.alldata;
		
		 bundleDefine = new Dictionary<string, Type>();
		
		mResources.Clear();
		foreach (var bundle in mLoader.GetComponentsInChildren<AssetBundleLoader>())
		{
			Destroy(bundle.gameObject);
		}
		setbundletype("ans");
		setbundletype("wrans");
		setbundletype("ques");
		addqtipbundle();
		AssetBundleResourceParameters assetbundlePms = new AssetBundleResourceParameters();
		// A saved quiz names its own bundle file; otherwise the name comes from the focused level,
		// so level 3 gives QuizL3.unity3d on the CDN host.
		if ( QuizSaveData.IsPlayingQuiz )
			assetbundlePms.LoadParam.Url = CDNServer.AssetBundleHost + QuizSaveData.AssetBundleName;
		else
			assetbundlePms.LoadParam.Url = string.Format("{0}QuizL{1}.unity3d", CDNServer.AssetBundleHost, LevelEarthSetting.FocusLevel);

		assetbundlePms.LoadParam.ExceptionHandlers.Add( typeof(UIWwwLoaderManualRetry) );

		assetbundlePms.Requires =bundleDefine;
		mLoader.AddResource(assetbundlePms).AddComponent<TestFirstDownLoad>().startCounting();

        mLoader.Load();
	}
	
	private void setbundletype(string arraytag){
		// Answer lists count only when the question's atype is P and load as pictures; the
		// question list loads as pictures for qtype P, sounds for qtype S, and nothing for any
		// other type.
		for(int i=0;i<alldata["question"]["ques"].Count;i++){
			JsonData tempjd = alldata["question"]["ques"][i][arraytag];
			if(arraytag == "ans" || arraytag == "wrans"){
				if((string)alldata["question"]["ques"][i]["atype"] == "P"){
				setbundlydic(tempjd,".jpg");
				}
			}
			else if((string)alldata["question"]["ques"][i]["qtype"] == "P"){
				setbundlydic(tempjd,".jpg");
			}
			else if((string)alldata["question"]["ques"][i]["qtype"] == "S"){
                setbundlydic(tempjd, ".mp3");
				Debug.Log("tttttttttttttttttttttttttttttttttttttttttttttttt");
			}
		}
	}
	
	
	private void addqtipbundle(){
		for(int i=0;i<alldata["question"]["ques"].Count;i++){
			string tempsname = (string)alldata["question"]["ques"][i]["qdsound"];
			
			if(string.IsNullOrEmpty(tempsname)){
				continue;
			}
			
			// The key is the name cut before ".mp3", so "a1.mp3" gives "a1"; names here are
			// expected to contain ".mp3".
			int x = tempsname.IndexOf(".mp3");
			
			string realname = tempsname.Substring(0,x);
			
			if(memarr.IndexOf("," + tempsname)==-1){
				
				memarr = memarr + "," + tempsname;
				Debug.Log(realname);
				bundleDefine.Add(realname,typeof(AudioClip));
			}
		}
		
	}
	
	private void setbundlydic(JsonData ansa, string typetag){
		for(int i=0;i<ansa.Count;i++){
			string isn = (string)ansa[i];
			int x = isn.IndexOf(typetag);
			
			string realname = isn.Substring(0,x);
			
			if(memarr.IndexOf("," + isn)==-1){
				
				memarr = memarr + "," + isn;
				
				if(typetag == ".jpg"){
					bundleDefine.Add(realname,typeof(Texture2D));
				}
				else{
					Debug.Log("lalalalaalalalalaalal====" + realname);
					bundleDefine.Add(realname,typeof(AudioClip));
				}
			}
		}

	}
	
	private void OnResourceLoaded(string name, UnityEngine.Object obj)
	{
		Debug.Log(string.Format("OnResourceLoaded : (name, obj) => ({0}, {1})", name, obj));

		// If object do not exists 
		if (obj == null)
			MonoBehaviour.print ( "kllllllllllllllllllllllllllllllllllllllllllll" );

		if (!mResources.ContainsKey(name))
			mResources.Add(name, obj);
	}
	
	private void OnFinishLoaded()
	{
		mIsComplete = true;
		loadbar.goframe(100);
		Debug.Log ( "Done !!!!" );
		if (QuizSaveData.IsPlayingQuiz && QuizSaveData.NowPlayingQuizID == 0)
            Instantiate(Resources.Load("FreeGames/PretestTitle"));
	}
	

	

}
