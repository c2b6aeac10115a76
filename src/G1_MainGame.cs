/*
 * Runs the monkey game's stages. Each stage's question is copied from the static JSON into static
 * fields, its answers are dealt to randomly picked monkey boards, and each hit is checked and
 * recorded. Awake zeroes the statics and raises Mask. Startasset must come after alldata is filled
 * and before Startgame, because setstage reads the stage fields and picture answers use Assetcn's
 * textures. lightballover counts right hits; once every right answer is hit, it saves the stage
 * and moves on to the next stage, the next quiz game or the feedback. The results of all stages
 * are posted as one JSON with the token and the play time.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class G1_MainGame : MonoBehaviour {

	public GameObject Mask;

	//生成場景不同關卡的資料
	public static int nowlevel;
	public static int totallevel;
	/// <summary>
	/// Passed to BMcon.BMgetattack. It grows by one per right hit and only clearalldata resets it,
	/// so it keeps counting across stages.
	/// </summary>
	public static int nowweapon;
	public static JsonData alldata;
	public static JsonData ansarray;
	public static JsonData wransarray;
	public static JsonData quesarray;//題目資料
	public static string questip;//題目暗示
	public static string questipsound;//題目暗示音效
	public static GameObject Maingameobject;//場景總管
	public static string qtype;
	public static string atype;
	/// <summary>
	/// Server ids of the right answers, parallel to ansarray; its Count is how many right hits end
	/// a stage.
	/// </summary>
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

	//五隻猴子舉著答案牌, 假猴子(壞猴子)被武器打中後逃走並留下光球
	public G1_ansboard[] Monkeys;
	public G1_loadassetbundle Assetcn;
	public G1_quescontrol Qcon;
	public G1_soundcontrol Soundcon;
	public G1_Bmani BMcon;
	public G1_lightball Lightcon;
	public G1_CountDownAni Countcon;
	public G1_Banani Bancon;
	public G1_weaponcontrol Weaponcon;
	public GameFeedBack FeedBackControl;

	void Awake ()
	{
		// Nulls alldata and zeroes totallevel, so both must be filled after Awake.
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

	//出題: 題目進場, 倒數結束後題目收起, 才能打猴子
	private void setstage()
	{
		rwdata=1;
		stageansright=0;
		allansresult=new JsonData();
		allansresult["ans_serials"]=new JsonData();
		allansresult["ans_serials"].SetJsonType(JsonType.Array);
		allansresult["wrans_serials"]=new JsonData();
		allansresult["wrans_serials"].SetJsonType(JsonType.Array);

		Qcon.setquesblocktexture ();
		putdatainans ();
		Qcon.setquesinit ();
		BMcon.bminit ();
		Weaponcon.weaponout ();
		// Picture questions bring in one block per quesarray entry, sound questions bring in the
		// voice block, and any other qtype brings in neither.
		if (qtype == "P") {
			for (int i=0; i<quesarray.Count; i++) {
				Qcon.quesblockin (i);
			}
		} else if (qtype == "S") {
			Qcon.voiceblockin ();
		}
		Soundcon.playquestip ();
		Countcon.playcountdown ();
		Countcon.gogo ();
	}

	//答案依序放進隨機排列的猴子
	private void putdatainans()
	{
		// Fisher–Yates shuffle of the five slots; answer i goes to monkey order[i].
		int[] order=new int[]{0,1,2,3,4};
		for (int i=order.Length-1; i>0; i--) {
			int j=Random.Range(0,i+1);
			int tmp=order[i];
			order[i]=order[j];
			order[j]=tmp;
		}
		for (int i=0; i<Monkeys.Length; i++) {
			Monkeys[i].gameObject.SetActive(false);
		}
		// Right answers fill the slots first: with 2 right and 2 wrong, i=0,1 take ansarray, i=2,3
		// take wransarray, and the fifth monkey stays hidden.
		for (int i=0; i<ansarray.Count+wransarray.Count && i<Monkeys.Length; i++) {
			bool right=i<ansarray.Count;
			G1_ansboard board=Monkeys[order[i]];
			string ans=right ? (string)ansarray[i] : (string)wransarray[i-ansarray.Count];
			board.gameObject.SetActive(true);
			board.rightorwrong=right;
			board.ansid=right ? (int)ans_serial[i] : (int)wrans_serial[i-ansarray.Count];
			board.pic.enabled=atype=="P";
			board.Anstext.text=atype=="P" ? string.Empty : ans;
			if (atype=="P") {
				// The texture key is the answer up to ".jpg", so "pear.jpg" looks up "pear".
				board.pic.material.SetTexture(0,Assetcn.mResources[ans.Substring(0,ans.IndexOf(".jpg"))] as Texture2D);
			}
		}
	}

	public void hidequesend()
	{
		Qcon.quesblockallout ();
		closemask ();
	}

	public void Anstest(bool rightorwrong,int monkeyid,GameObject hit,float x)
	{
		// Mask goes up for every hit. A wrong hit drops it at once; a right one leaves it up until
		// lightballover.
		openmask ();
		G1_ansboard board=hit.GetComponent<G1_ansboard>();
		if (rightorwrong) {
			allansresult["ans_serials"].Add(board.ansid);
			hit.SetActive(false);
			BMcon.transform.position=new Vector3(x,BMcon.transform.position.y,BMcon.transform.position.z);
			BMcon.BMgopanic ();
			BMcon.BMgetattack (nowweapon);
			Weaponcon.weaponin ();
		} else {
			rwdata=0;
			allansresult["wrans_serials"].Add(board.ansid);
			Soundcon.playMonkeysound ("Monkey_laugh");
			closemask ();
		}
	}

	public void golightball(int i)
	{
		Lightcon.movelight (i);
	}

	public void lightballover()
	{
		Bancon.playbana ();
		nowweapon++;
		stageansright++;
		// With 2 entries in ans_serial, the first right hit gives 1 < 2 and the board resets; the
		// second right hit ends the stage.
		if (stageansright < ans_serial.Count) {
			BMcon.bminit ();
			Weaponcon.weaponout ();
			closemask ();
			return;
		}
		GameObject.Find("ScoreBoard").GetComponent<ScoreBoardSet>().playstar(nowlevel);
		savedata (nowlevel);
		nowlevel++;
		if (nowlevel < totallevel) {
			getthisstagedata (nowlevel);
			setstage ();
		} else {
			Soundcon.musicsource.Stop ();
			Soundcon.playUIsound ("BGM_Winner");
			gameover ();
		}
	}

	//測評中且不是最後一個遊戲: 換下一個遊戲
	private void gameover()
	{
		// With 3 games and NowPlayingQuizID 1, 1 < 2 goes to game 2 without feedback; at 2 the
		// feedback plays.
		if (QuizSaveData.IsPlayingQuiz && QuizSaveData.NowPlayingQuizID < QuizSaveData.GameJsonArray.Count - 1) {
			clearalldata ();
			Resources.UnloadUnusedAssets ();
			QuizSaveData.NowPlayingQuizID++;
			Teleportation.Goto ((string)QuizSaveData.GameJsonArray[QuizSaveData.NowPlayingQuizID]);
			return;
		}
		FeedBackControl.PlayFeedBack ();
		StartCoroutine (EndFeedBack ());
	}

	IEnumerator EndFeedBack()
	{
		yield return new WaitForSeconds(3.7f);
		// A quiz hands off to QuizSendData.postdata; a free game posts its own results.
		if (QuizSaveData.IsPlayingQuiz) {
			GetComponent<QuizSendData>().postdata();
		} else {
			gobacktolobby();
		}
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

	private void getthisstagedata(int nowstage)
	{
		if (QuizSaveData.IsPlayingQuiz) {
			// Quiz games share one list, OneGameStage entries each: with OneGameStage 3, stage 1
			// of game index 1 reads entry 4.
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
		nowweapon=0;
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
		// Whole seconds since Startgame, truncated, so 95.8 s gives 95.
		gamedata["duration"]=(int)(Time.time-Starttime);
		WwwTextLoader loader = WwwTextLoader.QuizRecordLoader();
		loader.Setup.Post.Add("sid", sid);
		loader.Setup.Post.Add("gameid", "XQG20002");
		loader.Setup.Post.Add("data", gamedata.ToJson());
		loader.Ready();
		clearalldata ();
	}
}
