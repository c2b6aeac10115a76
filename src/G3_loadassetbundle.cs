/*
 * Builds a list of every picture and sound named by the quiz questions, downloads them from one
 * asset bundle, and keeps each loaded asset by name so the G3 question screen can read it.
 * loadasset reads the shared question JSON from G3_MainGame and destroys the loaders left from an
 * earlier load. It then fills bundleDefine from the answers, question media and hint sounds of all
 * questions, and hands that map and the bundle URL to the AssetBundleManager. The manager reports
 * each asset to OnResourceLoaded, which stores it in mResources, and calls OnFinishLoaded at the
 * end, while Update moves the load bar. Awake must run before loadasset, because Awake hooks up
 * both callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

[RequireComponent(typeof(AssetBundleManager))]
public class G3_loadassetbundle : Flow {
	private AssetBundleManager mLoader;
	/// <summary>
	/// Maps each asset name (the file name cut at its extension) to the type to load: Texture2D for
	/// .jpg, AudioClip for .mp3. It becomes param.Requires.
	/// </summary>
	private Dictionary<string,Type> bundleDefine;
	private JsonData alldata;
	public GameLoadbar loadbar;
	/// <summary>
	/// Keys are the names the manager reports. G3_quescontrol looks assets up by the JSON file name
	/// with its extension cut off, so those names must match.
	/// </summary>
	public Dictionary<string,UnityEngine.Object> mResources
		= new Dictionary<string,UnityEngine.Object>();
	/// <summary>
	/// Comma-joined list of the file names already added, so a file used by several questions goes
	/// into bundleDefine once; Dictionary.Add would throw on a repeated key.
	/// </summary>
	string memarr=string.Empty;

	
	void Awake () {
		mLoader = GetComponent<AssetBundleManager>();
		if (mLoader == null)
		{
			mLoader = gameObject.AddComponent<AssetBundleManager>();
		}
		mLoader.OnResourceLoaded += OnResourceLoaded;
		mLoader.OnFinishLoaded += OnFinishLoaded;
	}

	void Update() {	
		if(mLoader.Progress()>0) {	
			// Maps progress into frames 30 to 99, e.g. progress 0.5 gives 30 + 34 = 64; frame 100
			// is set only by OnFinishLoaded.
			loadbar.goframe(30+(int)(mLoader.Progress()*69));
		}
	}


	
	public void loadasset(){

		// Cleared on every load so the repeat check starts fresh along with the new bundleDefine.
		memarr=string.Empty;

		alldata=G3_MainGame.alldata;

		bundleDefine = new Dictionary<string, Type>();//增加一個迴圈，一次載入
		mResources.Clear();
		// Loader children from a previous load are destroyed before the new resource is added.
		foreach (var loader in mLoader.GetComponentsInChildren<AssetBundleLoader>())
		{
			Destroy(loader.gameObject);
		}
		// Order is right answers, wrong answers, then question media, then hint sounds; memarr
		// spans all four, so a file shared between them is requested once.
		setbundletype("ans");
		setbundletype("wrans");
		setbundletype("ques");

		addqtipbundle();

		AssetBundleResourceParameters param = new AssetBundleResourceParameters();
		if (QuizSaveData.IsPlayingQuiz)
		{
			// Quiz mode loads the bundle named in QuizSaveData.
			param.LoadParam.Url = CDNServer.AssetBundleHost + QuizSaveData.AssetBundleName;
		}
		else
		{
			// Otherwise the bundle name comes from the level, e.g. FocusLevel 3 gives host +
			// "QuizL3.unity3d".
			param.LoadParam.Url = string.Format("{0}QuizL{1}.unity3d", CDNServer.AssetBundleHost, LevelEarthSetting.FocusLevel);	
		}
		param.LoadParam.ExceptionHandlers.Add(typeof(UIWwwLoaderManualRetry));
		param.Requires = bundleDefine;
		mLoader.AddResource(param).AddComponent<TestFirstDownLoad>().startCounting();
		mLoader.Load();
	}

	void setbundletype(string arraytag) {

		// Walks every question in the JSON, not only the current stage, so one download covers all
		// stages.
		for (int i=0;i<alldata["question"]["ques"].Count;i++) {
			JsonData useansarr=alldata["question"]["ques"][i][arraytag];

			// Answer arrays add assets only when atype is "P"; other answer types need nothing
			// from the bundle.
			if(arraytag=="ans" || arraytag=="wrans") {
				//答案 先判斷是圖片還是文字 
				//每一題都會有答案   因此有題目才有答案

				if((string)alldata["question"]["ques"][i]["atype"]=="P") {
					setbundlydic(useansarr,".jpg");

				} 

			} else {
				//題目先判斷是圖片還是聲音
				if((string)alldata["question"]["ques"][i]["qtype"]=="P") {
					// qtype "P" adds pictures and "S" adds a sound; any other qtype adds nothing
					// here.
					setbundlydic(useansarr,".jpg");
					
				} else if((string)alldata["question"]["ques"][i]["qtype"]=="S") {
					setbundlydic(useansarr,".mp3");
					Debug.Log("tttttttttttttttttttttttttttttttttttttttttttttttt");
				}
			}

		}
		

	}

	void addqtipbundle() {
		for (int i=0;i<alldata["question"]["ques"].Count;i++) {
			JsonData useansarr=alldata["question"]["ques"][i]["qdsound"];
			string wholeurl=(string)useansarr;
			// Questions with no hint sound are skipped.
			if (string.IsNullOrEmpty(wholeurl)) {
				continue;
			} else {
				int indexofins=wholeurl.IndexOf(".mp3");
				// The name must contain ".mp3", or IndexOf returns -1 and Substring throws; e.g.
				// "tip.mp3" gives key "tip".
				string getmp3=wholeurl.Substring(0,indexofins);
				if(memarr.IndexOf(","+wholeurl)==-1) {
					memarr=memarr+","+wholeurl;
					Debug.Log(getmp3);
					bundleDefine.Add(getmp3,typeof(AudioClip));
					
				}
			}
			//提示音
		}		
	}

	void setbundlydic(JsonData ansa,string typetag) {

		for (int i=0;i<ansa.Count;i++) {
			JsonData useansarr=ansa[i];
			string wholeurl=(string)useansarr;
			// The key is everything before the first occurrence of the extension; a name without
			// it makes Substring throw.
			int indexofins=wholeurl.IndexOf(typetag);
			string getmp3=wholeurl.Substring(0,indexofins);
			if(memarr.IndexOf(","+wholeurl)==-1) {
				memarr=memarr+","+wholeurl;

				if(typetag==".jpg") {
					bundleDefine.Add(getmp3,typeof(Texture2D));
				} else {
					Debug.Log("lalalalaalalalalaalal===="+getmp3);
					bundleDefine.Add(getmp3,typeof(AudioClip));
				}
			}
		}
	}
	
	
	private void OnResourceLoaded(string name, UnityEngine.Object obj)
	{
		Debug.Log(string.Format("OnResourceLoaded : ( name, obj) => ({0}, {1})", name, obj));
		if(obj==null) {
			MonoBehaviour.print("kllllllllllllllllllllllllllllllllllllllllllll");
		}
		// If a name is reported twice, only the first object is kept.
		if (!mResources.ContainsKey(name))
		{
			mResources.Add(name, obj);
		}
	}
	
	private void OnWwwError(AssetBundleResource resource, string message)
	{
		Debug.Log("Reload after 5 second !!!!");
	}


	
	private void OnFinishLoaded()
	{
		// Sets the completion flag inherited from Flow and fills the load bar.
		mIsComplete = true;
		Debug.Log("Done !!!!");
		loadbar.goframe(100);

		// Only the first game of a quiz run shows the pretest title prefab.
		if (QuizSaveData.IsPlayingQuiz && QuizSaveData.NowPlayingQuizID == 0)
		{
			UnityEngine.Object.Instantiate(Resources.Load("FreeGames/PretestTitle"));
		}
	}


}
