/*
 * Runs the G5 stages and keeps the current stage's question data in static fields for the other G5
 * scripts. Awake clears the statics, registers this object and shows the mask; Startasset reads
 * the stage and starts the bundle load; SetAni and Startgame follow. Each pick calls Anstest,
 * which flies the Tarzan object to the board, then flyover scores it. WaitAtkOver then either
 * reopens input or saves the stage and moves on to the next stage, the next quiz scene, or the win
 * screen. Results build up in gamedata, which postdata sends to the server.
 */
using UnityEngine;
using System.Collections;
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
	private JsonData allansresult;
	private int stageansright;
	private int rwdata=1;//初始化正确，当玩错了，rwdata就变为0
	private G5_ansboard thisans;
	private int flydir;//0左 1右 2上 3下

	public GameObject Mask;
	public G5_anscontrol Anscon;
	public G5_loadassetbundle Assetcn;
	public G5_TAani TAcon;
	public G5_TAwin Wincon;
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
		Anscon.putdatainans ();
		Anscon.ansposinit ();
		Anscon.allansin ();
		closemask ();
	}

	//点到木板: 泰山飞过去
	public void Anstest(bool rightorwrong,GameObject board)
	{
		thisans=board.GetComponent<G5_ansboard>();
		thisans.isover=true;
		Vector3 d=board.transform.position-TAcon.transform.position;
		// The larger axis of the offset wins, and ties go vertical. For example, (-300, 100) gives
		// 0 (left), and (50, -200) gives 3 (down).
		flydir=Mathf.Abs(d.x)>Mathf.Abs(d.y) ? (d.x<0 ? 0 : 1) : (d.y>0 ? 2 : 3);
		if (flydir==0) {
			TAcon.TAFlyLeft ();
		} else if (flydir==1) {
			TAcon.TAFlyRight ();
		} else if (flydir==2) {
			TAcon.TAFlyUp ();
		} else {
			TAcon.TAFlyDown ();
		}
		// The flight takes 0.5 s; iTween then calls flyover on this object.
		iTween.MoveTo (TAcon.gameObject, iTween.Hash ("x", board.transform.position.x, "y", board.transform.position.y, "time", 0.5f, "easeType", iTween.EaseType.linear, "oncomplete", "flyover", "oncompletetarget", gameObject));
	}

	//对的木板打掉, 错的泰山转圈圈
	void flyover()
	{
		// A right board is counted, has its ansid recorded, and shrinks to nothing. A wrong one
		// sets rwdata to 0 for the whole stage.
		if (thisans.rightorwrong) {
			stageansright++;
			allansresult["ans_serials"].Add(thisans.ansid);
			if (flydir==0) {
				TAcon.TAFlyLeftAtk ();
			} else if (flydir==1) {
				TAcon.TAFlyRightAtk ();
			} else if (flydir==2) {
				TAcon.TAFlyUpAtk ();
			} else {
				TAcon.TAFlyDownAtk ();
			}
			iTween.ScaleTo (thisans.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f));
		} else {
			rwdata=0;
			allansresult["wrans_serials"].Add(thisans.ansid);
			TAcon.TACircle ();
		}
		StartCoroutine (WaitAtkOver ());
	}

	IEnumerator WaitAtkOver()
	{
		yield return new WaitForSeconds(1f);
		// The stage ends only when the right picks equal the ans_serials count, so wrong picks
		// never end it. For example, 3 right answers need 3 right picks.
		if (stageansright < ans_serial.Count) {
			TAcon.TAIdle ();
			closemask ();
			yield break;
		}
		//全部答对: 剩下的木板炸掉, 下一关
		savedata (nowlevel);
		Anscon.allansout ();
		TAcon.TANextstage ();
		yield return new WaitForSeconds(1.5f);
		// The stage index advances only after savedata, so the result is saved under the stage
		// just finished.
		nowlevel++;
		if (nowlevel < totallevel) {
			TAcon.TAIdle ();
			getthisstagedata (nowlevel);
			setstage ();
		} else if (QuizSaveData.IsPlayingQuiz && QuizSaveData.NowPlayingQuizID < QuizSaveData.GameJsonArray.Count - 1) {
			clearalldata ();
			Resources.UnloadUnusedAssets ();
			QuizSaveData.NowPlayingQuizID++;
			Teleportation.Goto ((string)QuizSaveData.GameJsonArray[QuizSaveData.NowPlayingQuizID]);
		} else {
			Wincon.tawin ();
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
		// Quiz mode sends its data through QuizSendData and returns early, skipping the clearing
		// below.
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
			// In quiz mode all games share one question array. For example, NowPlayingQuizID 2,
			// OneGameStage 5 and stage 1 give index 11.
			nowstage+=QuizSaveData.NowPlayingQuizID*QuizSaveData.OneGameStage;
		}
		JsonData ques=alldata["question"]["ques"][nowstage];
		// ansnum counts right and wrong answers together.
		ansnum=ques["ans"].Count+ques["wrans"].Count;
		ansarray=ques["ans"];
		wransarray=ques["wrans"];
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
		// correct is 1 unless any wrong pick happened during this stage.
		allansresult["correct"]=rwdata;
		if (QuizSaveData.IsPlayingQuiz) {
			// In quiz mode the same result object is also queued in QuizSendGamedata.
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
		atype=null;
		ans_serial=null;
		wrans_serial=null;
		// Maingameobject is cleared too, so Awake sets it again after calling this.
		Maingameobject=null;
		sid=0;
		token=null;
	}

	public void postdata()
	{
		gamedata["token"]=token;
		// Whole seconds since SetAni, truncated, e.g. 95.8 s is sent as 95.
		gamedata["duration"]=(int)(Time.time-Starttime);
		WwwTextLoader loader = WwwTextLoader.QuizRecordLoader();
		loader.Setup.Post.Add("sid", sid);
		loader.Setup.Post.Add("gameid", "XQG20006");
		loader.Setup.Post.Add("data", gamedata.ToJson());
		loader.Ready();
		// Statics, including token, are cleared after the request is prepared.
		clearalldata ();
	}
}
