/*
 * Runs one play session of a rock-board answer game. G4_getques puts the parsed question JSON into
 * the static fields and calls Startasset, which reads the current stage and starts the bundle
 * load; the load callback reaches getbundle, which starts the timer and fills the loading bar. The
 * static fields carry the current stage to G4_anscontrol, G4_quescontrol and G4_loadassetbundle.
 * Each board that is hit starts a chain of tweens and timed coroutines. That chain ends by closing
 * the mask or, once every right answer of the stage is broken, by saving a result record and
 * moving to the next stage. After the last stage the results are posted or, in quiz mode, the next
 * game scene is loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class G4_MainGame : MonoBehaviour {

	/// <summary>
	/// Number of boards shown this stage (right plus wrong answers); getthisstagedata sets it and
	/// G4_anscontrol.ansposinit shows only the first ansnum boards.
	/// </summary>
	public static int ansnum = 4;

	public GameObject Mask;

	//生成場景不同關卡的資料
	public static int nowlevel;
	public static int nowsbananas;
	/// <summary>
	/// Stage count: the number of questions from the server, or QuizSaveData.OneGameStage in quiz
	/// mode; ChangeLevel ends the game when nowlevel reaches it.
	/// </summary>
	public static int totallevel;
	public static JsonData alldata;
	public static JsonData ansarray;
	public static JsonData wransarray;
	public static JsonData quesarray;//題目資料
	public static string questip;//題目暗示
	public static string questipsound;//題目暗示音效
	public static GameObject Maingameobject;//場景總管
	//G4_Game 傳入專用
	public static string qtype;
	public static string atype;
	/// <summary>
	/// Right-answer ids of the current stage; its Count is how many right boards must be broken to
	/// clear the stage.
	/// </summary>
	public static JsonData ans_serial;
	public static JsonData wrans_serial;

	public GameLoadbar loadingbar;

	//连接服务器相关参数
	public static int sid;
	public static string token;
	private string qid;
	private string gameid;
	
	//总共花的时间
	private float Starttime;
	private float Endtime;

	public GameFeedBack FeedBackControl;

	/// <summary>
	/// Upload payload, created in Startgame, so Startgame must run before savedata or postdata
	/// touch it.
	/// </summary>
	private JsonData gamedata;
	/// <summary>
	/// Result record of the current stage, recreated by setinit so each saved record is a separate
	/// object.
	/// </summary>
	private JsonData allansresult;
	private JsonData savegamedata;
	public static int level;//等级

	//--------場景物件----------
	//-----------------------------Tarzan管理區-------------------------------------//
	public GameObject Taizan;
	public GameObject TaizanAniOB;
	private G4_TAcontrol TaizanAniCon;
	public GameObject RockBombAni;
	public GameObject BombAni;
	public GameObject MonkeyAni;
	
	public GameObject Mountain_1;
	public GameObject Mountain_2;
	public GameObject ansboard_move;
	
	public G4_anscontrol Anscon;
	public G4_quescontrol Qcon;
	public G4_loadassetbundle Assetcn;
	public G4_soundcontrol Soundcon;

	//TAWIN variable
	public G4_TAwin TAwinCon;

	/// <summary>
	/// Flag from the board that was hit: 1 counts as right, 2 as wrong, 0 only returns Tarzan to
	/// idle.
	/// </summary>
	private int thisansRW;
	private GameObject thisansOB;
	/// <summary>
	/// Right boards broken so far in this stage, compared with ans_serial.Count in WaitYAOver.
	/// </summary>
	private int stageansright;
	private bool Swf_Asset_OK = false;
	private int rwdata=1;//初始化正确，当玩错了，rwdata就变为0

	//自动要做的两件事情======
	//1.画面初始化载入
	void Awake ()
	{
		// Static fields outlive scene loads, so values left from an earlier session are wiped
		// first; this also nulls Maingameobject, which is why it is set on the next line.
		clearalldata();
		Maingameobject=this.gameObject;
		// The mask stays up while loading; closemask hides it again after each board is resolved.
		Mask.SetActive (true);
	}

	void Start ()
	{
		Maingameobject=this.gameObject;
	}

	public void getbundle()
	{
		// Called from G4_loadassetbundle.OnFinishLoaded once all bundles are loaded.
		SetAni ();
	}

	//用G4_getques中的于parseJsonData獲得questionJson資料
	//後用G4_loadasset中的loadasset讀取相關圖檔,並將資料傳入這裡
	//之後根據totallevel(題目總數)用nowlevel(現在第幾題)來設置
	
	public void Startasset()
	{
		// Fills the static stage fields for nowlevel; loadasset itself reads the whole of alldata.
		getthisstagedata (nowlevel);
		
		Assetcn.loadasset ();
	}

	public void SetAni()
	{
		// The animation controller is added at runtime, so TaizanAniCon stays null until this
		// runs, and the Anstest chain depends on it.
		TaizanAniCon = TaizanAniOB.AddComponent<G4_TAcontrol>();
		
		//timer star!
		Starttime=Time.time;
		
		// Sets the bar to 100, past the 30-99 range the bundle loader fills.
		loadingbar.goframe(100);
	}

	public void Startgame()
	{
		//初始化資料區
		savegamedata=new JsonData();
		gamedata=new JsonData();
		// postdata overwrites duration and token with the measured time and the received token
		// before sending.
		gamedata["duration"]=20;
		gamedata["token"]="abcc123";
		gamedata["result"]=savegamedata;

		// Same order as GoNextStage: fill the question and the boards, reset stage state and board
		// layout, then slide the question in by type, P with picture blocks and S with the voice
		// block.
		Qcon.setquesblocktexture ();
		Anscon.putdatainans ();

		setinit ();

		Qcon.quesbarin ();
		if (qtype == "P") {
			Qcon.quesblockallin ();
		}else if(qtype == "S"){
			Qcon.voiceblockin ();
		}

		iTween.MoveTo (Taizan, iTween.Hash ("x", 0, "y", 0, "easeType", iTween.EaseType.linear, "time", 0.5f));
		
	}

	private void setinit()
	{
		rwdata=1;
		allansresult = new JsonData ();
		allansresult ["ans_serials"] = new JsonData ();
		// Adding then clearing turns the fresh LitJson node into an empty array, so a stage with
		// no picks still serializes as [] and not as an untyped value.
		allansresult ["ans_serials"].Add (0);
		allansresult ["ans_serials"].Clear ();
		allansresult ["wrans_serials"] = new JsonData ();
		allansresult ["wrans_serials"].Add (0);
		allansresult ["wrans_serials"].Clear ();
		
		stageansright = 0;
		Anscon.ansposinit ();
		Qcon.setquesinit ();
	}

	public void closemask()
	{
		Mask.SetActive (false);
	}

	public void openmask ()
	{
		Mask.SetActive (true);
	}

	/// <summary>
	/// Tarzan tweens across to 270 units right of the board, and endclimb runs when that horizontal
	/// move completes. The vertical offset is applied to the animation object, so both 0.5 s tweens
	/// run in parallel.
	/// </summary>
	public void Anstest(int rightorwrong,GameObject boardob,float targetposx,float targetposy)//当木牌碰撞 => 传入 当前木牌位置 与 正误
	{
		thisansOB = boardob;
		thisansRW = rightorwrong;//0 AorB ==>恐怖 1==>A ==>為對 2==>B ==>為錯
		
		
		// The climb loop plays only for a real height change: a board exactly 180 above the
		// animation object gives offset 0. A gap of 20 or more either way climbs, e.g. board y 400
		// and Tarzan y 200 give |400-200-180| = 20.
		if (Mathf.Abs (targetposy - TaizanAniOB.transform.position.y - 180) >= 20) {
			
			TaizanAniCon.PlayClip ("TA_climb", true);
			
		}
		
		
		
		iTween.MoveTo (Taizan, iTween.Hash ("x", targetposx + 270, "time", 0.5f, "easeType", iTween.EaseType.linear, "oncomplete", "endclimb", "oncompletetarget", this.gameObject));
		
		iTween.MoveAdd (TaizanAniOB, iTween.Hash ("y", targetposy - TaizanAniOB.transform.position.y - 180, "time", 0.5f, "easeType", iTween.EaseType.linear));
		
	}
	
	private void endclimb()
	{
		TaizanAniCon.PlayClip ("TA_Punch", false);
		
		
		// The punch plays, then WaitAtkOver resolves the board after 0.5 s.
		StartCoroutine (WaitAtkOver());
	}
	
	
	IEnumerator WaitAtkOver()
	{
		
		yield return new WaitForSeconds(0.5f);
		Soundcon.playUIsound ("Stone_motion_Broken");
		// Hides the board's parent rock slot (ansposinit parents boards under Rockall);
		// showallrock turns every slot back on in GoNextStage.
		thisansOB.transform.parent.gameObject.SetActive (false);
		
		
		RockBombAni.GetComponent<MovieClipBehaviour>().movieClip.gotoAndPlay(0);
		RockBombAni.transform.position = thisansOB.transform.position;
		
		// 0 resolves at once; 1 records the answer and waits for the celebration; any other value
		// marks the stage wrong and starts the fall chain.
		if( thisansRW == 0){
			TaizanAniCon.PlayClip("TA_idle1",true);
			closemask ();
		}
		else if(thisansRW == 1) 
		{
			stageansright ++ ;
			allansresult ["ans_serials"].Add ( thisansOB.GetComponent<G4_ansboard>().ansid);
			MonkeyAni.transform.position = thisansOB.transform.position;
			MonkeyAni.transform.Translate (0f, -30f, -10f);
			MonkeyAni.GetComponent<MovieClipBehaviour>().movieClip.gotoAndPlay(0);
			TaizanAniCon.PlayClip("TA_YA",false);
			Soundcon.playTAsound("SFX_Combo");
			StartCoroutine (WaitYAOver());
			
		} 
		else 
		{
			// Once a wrong board is hit, the saved correct flag stays 0 for this stage until
			// setinit resets it.
			rwdata=0;
			allansresult ["wrans_serials"].Add ( thisansOB.GetComponent<G4_ansboard>().ansid);
			BombAni.transform.position = thisansOB.transform.position;
			BombAni.transform.Translate (-10f, -20f, -10f);
			BombAni.GetComponent<MovieClipBehaviour>().movieClip.gotoAndPlay(0);
			TaizanAniCon.PlayClip("TA_afraid",true);
			// Wrong-answer chain: WaitBomb 0.9 s, WaitFall 1.2 s, then TAReborn and AfterBorn 1.4
			// s, about 3.5 s before the mask closes.
			StartCoroutine (WaitBomb());
		}
		
		
	}
	
	private void TAReborn()
	{
		TaizanAniCon.PlayClip("TA_newborn",false);
		StartCoroutine (AfterBorn());
	}
	
	IEnumerator WaitBomb()
	{
		
		yield return new WaitForSeconds(0.9f);
		Soundcon.playUIsound ("Bomb_motion_Bomb");
		TaizanAniCon.PlayClip("TA_Fall",false);
		Soundcon.playTAsound ("Tarzan_motion_Fall");
		StartCoroutine (WaitFall());
	}

	IEnumerator WaitFall()
	{
		
		yield return new WaitForSeconds(1.2f);
		
		TAReborn ();
	}
	
	IEnumerator AfterBorn()
	{
		yield return new WaitForSeconds (1.4f);
		TaizanAniCon.PlayClip("TA_idle1",true);
		closemask();
	}

	IEnumerator WaitYAOver()
	{
		yield return new WaitForSeconds(2.4f);
		
		// The stage clears only when every right answer is broken; e.g. with 3 entries in
		// ans_serial the third right board triggers star, save and ChangeLevel, and the first two
		// just return to idle.
		if(stageansright == ans_serial.Count)
		{
			GameObject.Find("ScoreBoard").GetComponent<ScoreBoardSet>().playstar(nowlevel);
			
			savedata(nowlevel);
			ChangeLevel();
			
			
		}
		else{
			TaizanAniCon.PlayClip("TA_idle1",true);
			closemask ();
		}
	}

	private void ChangeLevel()
	{
		// nowlevel is zero-based, so with totallevel 5 the stage after index 4 takes the ending
		// branch.
		nowlevel++;
		if(nowlevel < totallevel)
		{
			Qcon.quesblockallout ();
			Qcon.quesbarout ();
			// The next stage's data loads before the scroll; the board rebuild waits for
			// GoNextStage, which runs when the ansboard tween completes.
			getthisstagedata(nowlevel);
			TaizanAniCon.PlayClip("TA_idle1",true);
			iTween.MoveTo (Taizan, iTween.Hash ("x", 0, "y", 0, "easeType", iTween.EaseType.linear, "time", 1));
			iTween.MoveTo(Mountain_1,iTween.Hash("y",-790,"easeType",iTween.EaseType.linear,"time",1));
			iTween.MoveTo(Mountain_2,iTween.Hash("y",30,"easeType",iTween.EaseType.linear,"time",1));
			iTween.MoveTo(ansboard_move,iTween.Hash("y",-820,"easeType",iTween.EaseType.linear,"time",1,"oncomplete","GoNextStage","oncompletetarget",this.gameObject));
			
		}
		else
		{
			// Last stage: Tarzan flies up to y 1000, and TA_FlyOut runs when that tween completes.
			iTween.MoveTo (Taizan, iTween.Hash ("y", 1000, "easeType", iTween.EaseType.linear, "time", 1, "oncomplete", "TA_FlyOut", "oncompletetarget", this.gameObject));
			Soundcon.musicsource.Stop ();
			Soundcon.playUIsound("BGM_Winner");
		}
	}

	private void TA_FlyOut()
	{
		if(QuizSaveData.IsPlayingQuiz)
		{
			// Quiz mode chains the games listed in GameJsonArray; only the last one shows
			// feedback, and the others clear the statics and jump straight to the next scene.
			if(QuizSaveData.NowPlayingQuizID == QuizSaveData.GameJsonArray.Count - 1)//if last one
			{
				FeedBackControl.PlayFeedBack();
				StartCoroutine(EndFeedBack ());
			}
			else
			{
				clearalldata();
				Resources.UnloadUnusedAssets ();
				QuizSaveData.NowPlayingQuizID ++;
				
				Teleportation.Goto((string)QuizSaveData.GameJsonArray[QuizSaveData.NowPlayingQuizID]);
			}
		}
		else
		{
			FeedBackControl.PlayFeedBack();
			StartCoroutine(EndFeedBack ());
		}
	}
	
	IEnumerator EndFeedBack()
	{
		// Waits 3.7 s for the feedback to play before sending results.
		yield return new WaitForSeconds(3.7f);
		if(QuizSaveData.IsPlayingQuiz)
		{
			// In quiz mode savedata has already gathered the stage records in
			// QuizSaveData.QuizSendGamedata for QuizSendData to send.
			GetComponent<QuizSendData>().postdata();
		}
		else
		{
			gobacktolobby();
		}
	}

	/// <summary>
	/// 各種切關操作都放在這裡 --------
	/// </summary>

	private void GoNextStage()
	{
		// Moves the three scrolled objects up by 820 units after the scroll tweens finish, then
		// rebuilds the stage in the same order Startgame uses.
		ansboard_move.transform.Translate(0,820f,0);
		Mountain_1.transform.Translate(0,820f,0);
		Mountain_2.transform.Translate(0,820f,0);
		Anscon.showallrock ();
		Qcon.setquesblocktexture ();
		Anscon.putdatainans ();		
		setinit ();
		Qcon.quesbarin ();
		if (qtype == "P") {
			Qcon.quesblockallin ();
		}else if(qtype == "S"){
			Qcon.voiceblockin ();
		}
		iTween.MoveTo (Taizan, iTween.Hash ("x", 0, "y", 0, "easeType", iTween.EaseType.linear, "time", 0.5f));
	}

	//-----------------------------------------
	/// <summary>
	/// 連出playerserver相關程式
	/// </summary>
	///離開遊戲前將資料先POST上去
	public void gobacktolobby()
	{
		// postdata reads sid and token from the static fields, so it must run before the statics
		// are cleared.
		postdata ();
		Resources.UnloadUnusedAssets ();
		QuizSaveData.InitialAll();
		clearalldata ();
	}

	/// <summary>
	/// 以nowstage來搜尋相關的單一道題目
	/// </summary>

	private void getthisstagedata(int nowstage)
	{
		if(QuizSaveData.IsPlayingQuiz)
		{
			// Quiz mode shares one question list across games, so the local stage is offset into
			// this game's slice; e.g. OneGameStage 3, quiz id 2 and stage 1 read question 7.
			nowstage+= QuizSaveData.NowPlayingQuizID*QuizSaveData.OneGameStage;
		}

		Debug.Log ("nowlevel=" + nowlevel);
		ansnum = alldata["question"]["ques"][nowstage]["ans"].Count + alldata["question"]["ques"][nowstage]["wrans"].Count;
		ansarray = alldata["question"]["ques"][nowstage]["ans"];
		wransarray = alldata["question"]["ques"][nowstage]["wrans"];
		quesarray = alldata["question"]["ques"][nowstage]["ques"];//題目資料

		questip = (string)alldata["question"]["ques"][nowstage]["qdescription"];//題目暗示
		questipsound = (string)alldata["question"]["ques"][nowstage]["qdsound"];

		qtype = (string)alldata["question"]["ques"][nowstage]["qtype"];//G4_Game 傳入專用
		atype = (string)alldata["question"]["ques"][nowstage]["atype"];
		ans_serial = alldata["question"]["ques"][nowstage]["ans_serials"];
		wrans_serial = alldata["question"]["ques"][nowstage]["wrans_serials"];
		token = (string)alldata["question"]["token"];//G4_Game 傳入專用	
		Debug.Log (string.IsNullOrEmpty (token) ? "token missing" : "token received");
	}

	private void savedata(int nowstage)
	{
		if(QuizSaveData.IsPlayingQuiz)
		{
			nowstage+= QuizSaveData.NowPlayingQuizID*QuizSaveData.OneGameStage;
		}

		// The record holds gameid and qid of the question and correct 1 only if no wrong board was
		// hit, alongside the ans_serials and wrans_serials collected in WaitAtkOver.
		allansresult ["gameid"] = alldata["question"]["ques"][nowstage]["gameid"];
		allansresult ["qid"] = alldata["question"]["ques"][nowstage]["qid"];
		allansresult ["correct"] = rwdata;

		if(QuizSaveData.IsPlayingQuiz)
		{
			QuizSaveData.QuizSendGamedata.Add(allansresult);
		}

		// In quiz mode the same record object goes into both lists.
		savegamedata.Add (allansresult);
		gamedata ["result"] = savegamedata;
	}
	/// <summary>
	/// 搜索結束後會進行一次清空動作
	/// </summary>
	
	private void clearalldata()
	{
		// Resets every static the session uses except level. Maingameobject becomes null, so
		// callbacks that look it up need Awake or Start to set it again.
		nowlevel = 0;
		nowsbananas = 0;
		ansnum = 0;
		totallevel = 0;
		alldata = null;
		ansarray = null;
		wransarray = null;
		quesarray = null;//題目資料
		questip = null;//題目暗示
		questipsound = null;//題目暗示音效
		Maingameobject = null;//場景總管
		//G4_Game 傳入專用
		qtype = null;
		atype = null;
		ans_serial = null;
		wrans_serial = null;
		sid = 0;
		token = null;
	}

	/// <summary>
	/// post上去PS:我有上去過了唷！
	/// </summary>

	public void postdata()
	{

		//timer end
		Endtime=Time.time;
		// Duration is whole seconds since SetAni: start 12.3 and end 80.9 give 68.
		gamedata["token"]=(JsonData)token;
		gamedata["duration"]=(int)(Endtime-Starttime);

		//------------WWW-------------------

		WwwTextLoader loader = WwwTextLoader.QuizRecordLoader();
		
		loader.Setup.Post.Add("sid", sid);//玩家ID
		loader.Setup.Post.Add("gameid", "XQG20004");
		// The whole result list is sent as one JSON string in the data field.
		loader.Setup.Post.Add("data", gamedata.ToJson());
		
		loader.Ready();
		clearalldata ();
	}

	//按離開時動作
	public void leavegame()
	{
		// Leaving mid-game posts nothing; it only wipes state and returns to the lobby scene.
		clearalldata ();
		QuizSaveData.InitialAll();
		Resources.UnloadUnusedAssets ();
		
		Teleportation.Goto("Lobby");
	}
	
}
