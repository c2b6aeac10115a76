using UnityEngine;
using LitJson;

public class G5_MainGame : MonoBehaviour {

	public static int ansnum;
	public static int nowlevel;
	public static int totallevel;
	public static JsonData alldata;
	public static JsonData ansarray;
	public static JsonData wransarray;
	public static string atype;
	public static JsonData ans_serial;
	public static JsonData wrans_serial;
	public static GameObject Maingameobject;//場景總管

	//连接服务器相关参数
	public static int sid;
	public static string token;
	public static int level;

	private float Starttime;
	private JsonData gamedata;

	public G5_anscontrol Anscon;
	public G5_loadassetbundle Assetcn;
	public G5_TAani TAcon;
	public GameLoadbar loadingbar;

	void Awake ()
	{
		clearalldata();
		Maingameobject=gameObject;
	}

	public void Startasset()
	{
		getthisstagedata (nowlevel);
		Assetcn.loadasset ();
	}

	//bundle 讀完: 泰山動畫從 bundle 載入, 計時開始
	public void SetAni()
	{
		TAcon.SetAni ();
		Starttime=Time.time;
		loadingbar.goframe(100);
	}

	public void Startgame()
	{
		gamedata=new JsonData();
		gamedata["result"]=new JsonData();
		gamedata["result"].SetJsonType(JsonType.Array);
		Anscon.putdatainans ();
		Anscon.ansposinit ();
		Anscon.allansin ();
	}

	public void gobacktolobby()
	{
		postdata ();
		Resources.UnloadUnusedAssets ();
		QuizSaveData.InitialAll();
		clearalldata ();
	}

	private void getthisstagedata(int nowstage)
	{
		if (QuizSaveData.IsPlayingQuiz) {
			nowstage+=QuizSaveData.NowPlayingQuizID*QuizSaveData.OneGameStage;
		}
		JsonData ques=alldata["question"]["ques"][nowstage];
		ansnum=ques["ans"].Count+ques["wrans"].Count;
		ansarray=ques["ans"];
		wransarray=ques["wrans"];
		atype=(string)ques["atype"];
		ans_serial=ques["ans_serials"];
		wrans_serial=ques["wrans_serials"];
		token=(string)alldata["question"]["token"];
	}

	private void clearalldata()
	{
		ansnum=0;
		nowlevel=0;
		totallevel=0;
		alldata=null;
		ansarray=null;
		wransarray=null;
		atype=null;
		ans_serial=null;
		wrans_serial=null;
		Maingameobject=null;
		sid=0;
		token=null;
	}

	public void postdata()
	{
		gamedata["token"]=token;
		gamedata["duration"]=(int)(Time.time-Starttime);
		WwwTextLoader loader = WwwTextLoader.QuizRecordLoader();
		loader.Setup.Post.Add("sid", sid);
		loader.Setup.Post.Add("gameid", "XQG20006");
		loader.Setup.Post.Add("data", gamedata.ToJson());
		loader.Ready();
		clearalldata ();
	}
}
