/*
 * Runs the G6 stages and keeps the current stage's question data in static fields for the other G6
 * scripts. After the bundle loads, SetAni loads the Tarzan and monster animations, and Startgame
 * begins the first stage. setstage fills and slides in the question area and answers, and AniStart
 * opens answering. Each pick fires a water ball; WaitFire scores it and starts the monster's
 * reaction. MonsterGetAtkOver then reopens input, or saves the stage and starts the next-stage
 * animation. StartNextStage advances to the next stage, the next quiz scene, or the win screen.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class G6_MainGame : MonoBehaviour {

	public GameObject Mask;

	public static int ansnum;
	public static int nowlevel;
	public static int totallevel;
	public static JsonData alldata;
	public static JsonData ansarray;
	public static JsonData wransarray;
	public static JsonData quesarray;//題目資料
	public static string questip;//題目暗示
	public static string questipsound;//題目暗示音效
	public static GameObject Maingameobject;//場景總管
	public static string qtype;
	public static string atype;
	public static JsonData ans_serial;
	public static JsonData wrans_serial;

	//连接服务器相关参数
	public static int sid;
	public static string token;
	public static int level;

	private float Starttime;
	private JsonData gamedata;
	private JsonData allansresult;
	private int stageansright;
	private int rwdata=1;//初始化正确，当玩错了，rwdata就变为0
	private G6_ansboard thisans;

	//泰山用水球打舉著答案的怪獸
	public G6_anscontrol Anscon;
	public G6_quescontrol Qcon;
	public G6_loadassetbundle Assetcn;
	public G6_TaAni TAcon;
	public G6_NextStageAni Nextcon;
	public G6_TAwin Wincon;
	public GameLoadbar loadingbar;

	void Awake ()
	{
		clearalldata();
		Maingameobject=gameObject;
		Mask.SetActive (true);
	}

	public void Startasset()
	{
		getthisstagedata (nowlevel);
		Assetcn.loadasset ();
	}

	//bundle 讀完: 泰山與怪獸的動畫從 bundle 載入, 計時開始
	public void SetAni()
	{
		TAcon.SetAni ();
		foreach (G6_MonsterAni monster in Anscon.MonAniCon) {
			monster.SetAni ();
		}
		Starttime=Time.time;
		loadingbar.goframe(100);
	}

	public void Startgame()
	{
		gamedata=new JsonData();
		gamedata["result"]=new JsonData();
		gamedata["result"].SetJsonType(JsonType.Array);
		setstage ();
	}

	private void setstage()
	{
		rwdata=1;
		stageansright=0;
		allansresult=new JsonData();
		allansresult["ans_serials"]=new JsonData();
		allansresult["ans_serials"].SetJsonType(JsonType.Array);
		allansresult["wrans_serials"]=new JsonData();
		allansresult["wrans_serials"].SetJsonType(JsonType.Array);
		// Question textures and sounds are set before the answers and the area are laid out.
		Qcon.setquesblocktexture ();
		Anscon.putdatainans ();
		Anscon.ansposinit ();
		Qcon.setquesinit ();
		Qcon.quesbarin ();
		// "P" slides in picture blocks and "S" the voice block; a text question shows neither.
		if (qtype == "P") {
			Qcon.quesblockallin ();
		} else if (qtype == "S") {
			Qcon.voiceblockin ();
		}
		Anscon.allansin ();
	}

	//題目欄到位: 怪獸舉起答案, 開放作答
	public void AniStart()
	{
		closemask ();
		Anscon.allansopen ();
	}

	//点到怪兽: 泰山发射水球
	public void Anstest(bool rightorwrong,GameObject board)
	{
		thisans=board.GetComponent<G6_ansboard>();
		thisans.isover=true;
		TAcon.TAFire ();
		StartCoroutine (WaitFire ());
	}

	IEnumerator WaitFire()
	{
		yield return new WaitForSeconds(0.5f);
		// The result is decided 0.5 s after the fire animation starts.
		if (thisans.rightorwrong) {
			stageansright++;
			allansresult["ans_serials"].Add(thisans.ansid);
			TAcon.TARight ();
			thisans.MonsterAni.MonsterAnsRight ();
		} else {
			rwdata=0;
			allansresult["wrans_serials"].Add(thisans.ansid);
			TAcon.TAWrong1 ();
			thisans.MonsterAni.MonsterAnsWrong ();
		}
	}

	//怪兽动画结束: 全部答对就过关
	public void MonsterGetAtkOver()
	{
		TAcon.TAIdle ();
		// Input reopens until the right picks reach the ans_serials count.
		if (stageansright < ans_serial.Count) {
			closemask ();
			return;
		}
		savedata (nowlevel);
		Anscon.allansout ();
		Nextcon.startani ();
	}

	public void StartNextStage()
	{
		nowlevel++;
		// After the last stage nothing slides out: quiz mode goes to the next game's scene if
		// there is one, otherwise the win screen shows.
		if (nowlevel >= totallevel) {
			if (QuizSaveData.IsPlayingQuiz && QuizSaveData.NowPlayingQuizID < QuizSaveData.GameJsonArray.Count - 1) {
				clearalldata ();
				Resources.UnloadUnusedAssets ();
				QuizSaveData.NowPlayingQuizID++;
				Teleportation.Goto ((string)QuizSaveData.GameJsonArray[QuizSaveData.NowPlayingQuizID]);
			} else {
				Wincon.tawin ();
			}
			return;
		}
		// The old question area slides out before the next stage's data replaces it.
		Qcon.quesblockallout ();
		Qcon.quesbarout ();
		getthisstagedata (nowlevel);
		setstage ();
	}

	public void closemask()
	{
		Mask.SetActive (false);
	}

	public void openmask ()
	{
		Mask.SetActive (true);
	}

	public void gobacktolobby()
	{
		if (QuizSaveData.IsPlayingQuiz) {
			GetComponent<QuizSendData>().postdata();
			return;
		}
		postdata ();
		Resources.UnloadUnusedAssets ();
		QuizSaveData.InitialAll();
		clearalldata ();
	}

	private void getthisstagedata(int nowstage)
	{
		if (QuizSaveData.IsPlayingQuiz) {
			// In quiz mode the stage index is offset into the shared array, e.g. quiz 1 with 4
			// stages per game turns stage 2 into index 6.
			nowstage+=QuizSaveData.NowPlayingQuizID*QuizSaveData.OneGameStage;
		}
		JsonData ques=alldata["question"]["ques"][nowstage];
		ansnum=ques["ans"].Count+ques["wrans"].Count;
		ansarray=ques["ans"];
		wransarray=ques["wrans"];
		quesarray=ques["ques"];
		// The hint text comes from qdescription and its sound file from qdsound; qtype picks the
		// question layout.
		questip=(string)ques["qdescription"];
		questipsound=(string)ques["qdsound"];
		qtype=(string)ques["qtype"];
		atype=(string)ques["atype"];
		ans_serial=ques["ans_serials"];
		wrans_serial=ques["wrans_serials"];
		token=(string)alldata["question"]["token"];
	}

	private void savedata(int nowstage)
	{
		if (QuizSaveData.IsPlayingQuiz) {
			nowstage+=QuizSaveData.NowPlayingQuizID*QuizSaveData.OneGameStage;
		}
		allansresult["gameid"]=alldata["question"]["ques"][nowstage]["gameid"];
		allansresult["qid"]=alldata["question"]["ques"][nowstage]["qid"];
		// correct is 1 unless any wrong pick happened in this stage.
		allansresult["correct"]=rwdata;
		if (QuizSaveData.IsPlayingQuiz) {
			QuizSaveData.QuizSendGamedata.Add(allansresult);
		}
		gamedata["result"].Add (allansresult);
	}

	private void clearalldata()
	{
		ansnum=0;
		nowlevel=0;
		totallevel=0;
		alldata=null;
		ansarray=null;
		wransarray=null;
		quesarray=null;
		questip=null;
		questipsound=null;
		Maingameobject=null;
		qtype=null;
		atype=null;
		ans_serial=null;
		wrans_serial=null;
		sid=0;
		token=null;
	}

	public void postdata()
	{
		gamedata["token"]=token;
		// Whole seconds since SetAni, truncated.
		gamedata["duration"]=(int)(Time.time-Starttime);
		WwwTextLoader loader = WwwTextLoader.QuizRecordLoader();
		loader.Setup.Post.Add("sid", sid);
		loader.Setup.Post.Add("gameid", "XQG20005");
		loader.Setup.Post.Add("data", gamedata.ToJson());
		loader.Ready();
		// Clears all statics, including token, after the request is set up.
		clearalldata ();
	}
}
