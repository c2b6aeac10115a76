/*
 * Loads the pictures and sounds for every question of the game from asset bundles and keeps them
 * in mResources by file name without extension. loadasset builds bundleDefine, which maps each
 * name to its type, from all questions. It then queues the question bundle and the shared G4_asset
 * bundle and starts the AssetBundleManager. OnResourceLoaded stores each asset, and OnFinishLoaded
 * hands control back to G4_MainGame.getbundle. Update maps load progress onto the loading bar.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

[RequireComponent(typeof (AssetBundleManager))] 
public class G4_loadassetbundle : Flow {

	private AssetBundleManager mLoader;
	private JsonData alldata;
	/// <summary>
	/// Comma-joined list of file names already registered, used to skip repeats, since
	/// bundleDefine.Add throws on a duplicate key.
	/// </summary>
	private string memarr = string.Empty;
	public GameLoadbar loadbar;

	public Dictionary<string, Object> mResources = new Dictionary<string, Object>();

	private Dictionary<string, System.Type> bundleDefine = new Dictionary<string, System.Type>();

	void Awake ()
	{
		mLoader = GetComponent<AssetBundleManager>();

		if (mLoader == null)
		{
			mLoader = gameObject.AddComponent<AssetBundleManager>();
		}

		mLoader.OnResourceLoaded += OnResourceLoaded;

		mLoader.OnFinishLoaded += OnFinishLoaded;

	}

	void Update ()
	{
		if(mLoader.Progress() >0)
		{
			// Progress 0..1 maps to bar frames 30..99, e.g. 0.5 gives (int)64.5 = 64; getbundle
			// later sets 100.
			loadbar.goframe((int)(30+mLoader.Progress()*69));
		}
	}

	/// <summary>
	/// 開始讀囉 ！
	/// </summary>

	public void loadasset()
	{
		// All state is reset so a repeated load starts from empty collections.
		memarr = string.Empty;
		alldata = G4_MainGame.alldata;
		bundleDefine = new Dictionary<string, System.Type>();
		mResources.Clear();

		// Loader objects left from an earlier load are destroyed first.
		AssetBundleLoader[] childLoader = mLoader.GetComponentsInChildren <AssetBundleLoader> ();
		foreach (AssetBundleLoader dynaLoader in childLoader) {
			Destroy(dynaLoader.gameObject);
		}

		//使得dictionary有正確的類別與檔名
		setbundletype ("ans");
		setbundletype ("wrans");
		setbundletype ("ques");
		addqtipbundle ();
				
		AssetBundleResourceParameters prag = new AssetBundleResourceParameters();
		if(QuizSaveData.IsPlayingQuiz)
		{
			// Quiz mode uses the bundle named in QuizSaveData; otherwise the name comes from the
			// focused level number.
			prag.LoadParam.Url = CDNServer.AssetBundleHost + QuizSaveData.AssetBundleName;
		}
		else
		{
			prag.LoadParam.Url = string.Format(CDNServer.AssetBundleHost + "QuizL{0}.unity3d",LevelEarthSetting.FocusLevel);
		}
		prag.LoadParam.ExceptionHandlers.Add(typeof(UIWwwLoaderManualRetry));
		// Only this bundle gets the Requires map; the G4_asset bundle loads without one.
		prag.Requires=bundleDefine;//把bundle封包轉換成各種UnityEngine.Object－－經過轉換後變成Resource
		mLoader.AddResource(prag).AddComponent<TestFirstDownLoad>().startCounting();

		AssetBundleResourceParameters prag2 = new AssetBundleResourceParameters();
		prag2.LoadParam.Url = CDNServer.AssetBundleHost + "G4_asset.unity3d";
		prag2.LoadParam.ExceptionHandlers.Add(typeof(UIWwwLoaderManualRetry));
		mLoader.AddResource(prag2).AddComponent<TestFirstDownLoad>().startCounting();
		
		mLoader.Load();
	}

	/// <summary>
	/// 將bundle封包轉換成對dictionary
	/// </summary>
	/// <param name="arraytag">Arraytag : ansque, wrans, ques.</param>
	private void setbundletype(string arraytag )
	{
		//		alldata獲得 -> question => ques => ??.count => ans / wrans / ques
		for(int a=0 ; a< alldata["question"]["ques"].Count; a++)
		{
			//a 為所有題目總數 且 arraytag 有分ans與wrans　因此用JsonData來判別
			JsonData aw = alldata["question"]["ques"][a][arraytag];
			
			// Answer files count only for picture answers (atype P); text answers need no asset.
			if(arraytag == "ans" || arraytag == "wrans")//atype為ans或wran(也就是文字或是圖檔)
			{
				if((string)alldata["question"]["ques"][a]["atype"] == "P")//如果這個ans或wrans是圖片的話
					setbundlydic(aw,".jpg");
			}
			else
			{	//罐頭題目基本上兩個都是一樣的type，所以其實只要判段qtype就夠了
				// Question files register as Texture2D for qtype P and as AudioClip for qtype S;
				// other types register nothing.
				if ((string)alldata["question"]["ques"][a]["qtype"] == "P")//如果題型是圖片
					setbundlydic(aw,".jpg");
				else if ((string)alldata["question"]["ques"][a]["qtype"] == "S")//如果是語音
					{
					setbundlydic(aw,".mp3");
					Debug.Log ("tttttttttttttttttttttttttttttttttttttttttttttttt");
					}
			}
		}
		
	}

	/// <summary>
	/// 把題目暗示所設定的音效增加到bundle中，但因為是跟一開始說的指示相同，所以用memart來檢測避免重複添加bundle
	/// </summary>

	private void addqtipbundle()
	{
		string qdes;
		int ip;
		string qdstring;
		
		for(int i=0; i< alldata["question"]["ques"].Count; i++)
		{
			
			qdes = (string)alldata["question"]["ques"][i]["qdsound"];
			// Questions without a hint sound are skipped.
			if(string.IsNullOrEmpty(qdes))
				continue;
			ip=qdes.IndexOf (".mp3");
			qdstring=qdes.Substring (0,ip);

			// memarr is shared with setbundlydic, so a sound that a question already registered is
			// not added twice.
			if(memarr.IndexOf ("," + qdes) == -1)
			{
				memarr = memarr + "," + qdes;//有幾個題目 就能確知有幾個不同檔名
				Debug.Log(qdstring);
				bundleDefine.Add(qdstring,typeof(AudioClip));
			}
			
		}
	}

	private void setbundlydic(JsonData ansa,string typetag)
	{
		string opstr;
		int ip;
		string iistr;
		
		for(int j=0; j< ansa.Count; j++)
		{
			//算出每一個答案罐頭的檔名，並且把它放到一個全域自串陣列裡，用來判斷是否有重複呼叫的檔名 ，寫bundle時要用
			opstr= (string)ansa[j];
			// The key is the name before the extension; e.g. dog.mp3 gives dog.
			ip=opstr.IndexOf (typetag);
			iistr=opstr.Substring (0,ip);

			if(memarr.IndexOf ("," + opstr) == -1)
			{
				memarr = memarr + "," + opstr;
				if(typetag == ".jpg")
					bundleDefine.Add(iistr,typeof(Texture2D));
				else{
					Debug.Log("lalalalaalalalalaalal====" + iistr);

					bundleDefine.Add(iistr,typeof(AudioClip));
				}
			}
			
		}

	}

	//當有一個bundle讀取完成時會跑這裡
	//須注意 照片部分會不見，因為圖檔是答案與題目兩種來源，切該部分檔名皆相同
	private void OnResourceLoaded(string name, Object obj)
	{
		Debug.Log(string.Format("OnResourceLoaded : ( name, obj) => ({0}, {1})", name, obj));
		if (obj == null){
			print ("kllllllllllllllllllllllllllllllllllllllllllll");
		}
		// Only the first object per name is kept; a later asset with the same name is ignored.
		if (!mResources.ContainsKey(name))
		{//把loaded的資料寫入dictionary
			mResources.Add(name, obj);
		}
	}

	private void OnWwwError(AssetBundleResource resource, string message)
	{

		Debug.Log("Reload after 5 second !!!!");

	}
	
	/// <summary>
	///　當讀完後，會跑的部分 G4_MainGame.OnFinishLoaded();
	/// </summary>
	/// 
	private void OnFinishLoaded()
	{
		// Sets the completion flag inherited from Flow.
		mIsComplete = true;
		// Starts the timer and fills the bar through G4_MainGame.getbundle.
		G4_MainGame.Maingameobject.GetComponent<G4_MainGame>().getbundle ();
		Debug.Log("Done !!!!");

		//如果是從pretest過來的，這時後才把Title跳出來
		if(QuizSaveData.IsPlayingQuiz && QuizSaveData.NowPlayingQuizID ==0)
		{
			// The pretest title is created only for the first game of a quiz.
			Instantiate(Resources.Load("FreeGames/PretestTitle"));
		}
	}
}
