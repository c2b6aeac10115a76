/*
 * Runs the valley game's stages. Each stage's question is copied from the static JSON into static
 * fields, Anscon deals and shows the answer boards, and each grab is checked and recorded. A right
 * grab swings Taizan to the board through iTween; once every right answer is grabbed, grabover
 * saves the stage, takes the boards away and drops the end rope. stageover, reached after
 * jumptoendrope, moves on to the next stage through Clearcon, to the next quiz game, or to the win
 * animation. Awake zeroes the statics and raises Mask, and Startasset must come before Startgame.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class G2_MainGame : MonoBehaviour {

	public GameObject Mask;

	//生成場景不同關卡的資料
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
	private JsonData savegamedata;
	private JsonData allansresult;
	private int stageansright;
	private int rwdata=1;//初始化正确，当玩错了，rwdata就变为0

	//泰山在山谷的繩子間盪, 抓住對的答案木板
	public GameObject Taizan;
	public G2_anscontrol Anscon;
	public G2_quescontrol Qcon;
	public G2_loadassetbundle Assetcn;
	public G2_soundcontrol Soundcon;
	public G2_clearstageani Clearcon;
	public G2_winani Wincon;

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

	public void Startgame()
	{
		Starttime=Time.time;
		savegamedata=new JsonData();
		savegamedata.SetJsonType(JsonType.Array);
		gamedata=new JsonData();
		gamedata["result"]=savegamedata;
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

		// Each stage starts with Taizan at the start rope's saved position.
		Taizan.transform.position=Anscon.stropevec;
		Anscon.boardback ();
		Qcon.setquesblocktexture ();
		Anscon.putdatainans ();
		Anscon.ansposinit ();
		Qcon.setquesinit ();
		Qcon.quesbarin ();
		if (qtype == "P") {
			Qcon.quesblockallin ();
		} else if (qtype == "S") {
			Qcon.voiceblockin ();
		}
		Anscon.allansin ();
	}

	/// <summary>
	/// Anstest leaves Mask as it is; wrongover takes it down, and so does a grab that doesn't end
	/// the stage.
	/// </summary>
	public void Anstest(bool rightorwrong,GameObject board,float x)
	{
		G2_ansboard ans=board.GetComponent<G2_ansboard>();
		if (rightorwrong) {
			// Counted before Taizan moves, so grabover already sees this grab.
			stageansright++;
			allansresult["ans_serials"].Add(ans.ansid);
			Soundcon.playTAsound ("SFX_Combo");
			// iTween sends grabover to this object when Taizan reaches the board's x after 0.5 s.
			iTween.MoveTo (Taizan, iTween.Hash ("x", x, "time", 0.5f, "easeType", iTween.EaseType.linear, "oncomplete", "grabover", "oncompletetarget", gameObject));
		} else {
			rwdata=0;
			allansresult["wrans_serials"].Add(ans.ansid);
			Soundcon.playUIsound ("SFX_Wrong");
			// The wrong mark sits on the board while its picture shrinks to nothing; wrongover
			// then hides the mark.
			Anscon.wrongpic.transform.position=board.transform.position;
			Anscon.wrongpic.SetActive (true);
			iTween.ScaleTo (ans.picall, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "easeType", iTween.EaseType.easeInBack, "oncomplete", "wrongover", "oncompletetarget", gameObject));
		}
	}

	void wrongover()
	{
		Anscon.wrongpic.SetActive (false);
		closemask ();
	}

	//抓到答案: 全部答對就放下終點的繩子
	void grabover()
	{
		// With 2 entries in ans_serial, the first right grab gives 1 < 2 and play goes on; the
		// second right grab ends the stage.
		if (stageansright < ans_serial.Count) {
			closemask ();
			return;
		}
		savedata (nowlevel);
		Anscon.allansout ();
		Anscon.dropendrope ();
	}

	public void jumptoendrope()
	{
		// Taizan moves onto the end rope in 0.5 s, then iTween sends stageover.
		iTween.MoveTo (Taizan, iTween.Hash ("x", Anscon.endropevec.x, "y", Anscon.endropevec.y, "time", 0.5f, "easeType", iTween.EaseType.linear, "oncomplete", "stageover", "oncompletetarget", gameObject));
	}

	void stageover()
	{
		nowlevel++;
		if (nowlevel < totallevel) {
			Clearcon.startani ();
		} else if (QuizSaveData.IsPlayingQuiz && QuizSaveData.NowPlayingQuizID < QuizSaveData.GameJsonArray.Count - 1) {
			clearalldata ();
			Resources.UnloadUnusedAssets ();
			QuizSaveData.NowPlayingQuizID++;
			Teleportation.Goto ((string)QuizSaveData.GameJsonArray[QuizSaveData.NowPlayingQuizID]);
		} else {
			Soundcon.musicsource.Stop ();
			Soundcon.playUIsound ("BGM_Winner");
			Wincon.playwin ();
		}
	}

	public void startnextstage()
	{
		// Clears the last stage's question and resets both ropes before the next stage is read and
		// set up.
		Qcon.quesblockallout ();
		Qcon.quesbarout ();
		Anscon.endrope.transform.position=Anscon.endropevec;
		Anscon.startrope.transform.position=Anscon.stropevec;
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
		// postdata reads token and sid, so it must run before clearalldata.
		postdata ();
		Resources.UnloadUnusedAssets ();
		QuizSaveData.InitialAll();
		clearalldata ();
	}

	/// <summary>
	/// Leaves without posting anything, after resetting the statics and the quiz state.
	/// </summary>
	public void leavegame()
	{
		clearalldata ();
		QuizSaveData.InitialAll();
		Resources.UnloadUnusedAssets ();
		Teleportation.Goto("Lobby");
	}

	private void getthisstagedata(int nowstage)
	{
		if (QuizSaveData.IsPlayingQuiz) {
			// Quiz games share one list, OneGameStage entries each: with OneGameStage 3, stage 0
			// of game index 2 reads entry 6.
			nowstage+=QuizSaveData.NowPlayingQuizID*QuizSaveData.OneGameStage;
		}
		JsonData ques=alldata["question"]["ques"][nowstage];
		ansarray=ques["ans"];
		wransarray=ques["wrans"];
		quesarray=ques["ques"];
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
		allansresult["correct"]=rwdata;
		if (QuizSaveData.IsPlayingQuiz) {
			QuizSaveData.QuizSendGamedata.Add(allansresult);
		}
		savegamedata.Add (allansresult);
	}

	private void clearalldata()
	{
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
		// Whole seconds since Startgame, truncated.
		gamedata["duration"]=(int)(Time.time-Starttime);
		WwwTextLoader loader = WwwTextLoader.QuizRecordLoader();
		loader.Setup.Post.Add("sid", sid);
		loader.Setup.Post.Add("gameid", "XQG20003");
		loader.Setup.Post.Add("data", gamedata.ToJson());
		loader.Ready();
		clearalldata ();
	}
}
