/*
 * Runs a stage-based answer game. Stage data is read from the static alldata JSON into static
 * fields, which the board, question and sound controllers read. Monkeys carrying answer boards
 * then jump in rounds, and hits on right or wrong boards damage the boss or the player. Startasset
 * loads the first stage and its assets, and Startgame builds the result JSON and brings in the
 * boss, question and boards. Animation callbacks chain back here: monkey arrivals drive round and
 * stage changes through monkeycount, and either side's blood reaching zero leads through goend to
 * bossendover. Each finished stage appends one result record, and postdata sends the records with
 * the elapsed time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class G3_MainGame:MonoBehaviour 
{
	public GameFeedBack FeedBackControl;
	
	/// <summary>
	/// Count of right plus wrong answers for the current stage, set by getthisstagedata; copied
	/// into monkeynum as the number of arrivals that make one round.
	/// </summary>
	public static int ansnum=4;
	public static int nowlevel=0;
	public static int nowsbananas=0;
	public static int totallevel = 0;
	/// <summary>
	/// Whole question JSON, read under question.ques[stage] and question.token; it must be assigned
	/// after Start runs, because Start clears it.
	/// </summary>
	public static JsonData alldata;
	public static JsonData ansarray;
	public static JsonData wransarray;
	public static JsonData quesarray;
	public static string questip;
	public static string questipsound;
	
	public static GameObject Maingameobject;
	public static string qtype;
	public static string atype;
	public static JsonData ans_serial;
	public static JsonData wrans_serial;
	
	public static int sid;
	public static string token;
	public static int level;
	
	private string qid;
	private string gameid;

	private JsonData gamedata;
	private JsonData allansresult;
	private JsonData savegamedata;

	private float Starttime;
	private float Endtime;

	public GameObject Mask;
	public GameObject boss;
	public GameObject minusblood;
	
	public G3_anscontrol Anscon;
	public G3_quescontrol Qcon;
	public G3_monkeyani[] Manicon;
	public G3_bossani Bosscon;
	public G3_attackani Atkcon;
	public G3_UIcon UIcon;
	public G3_soundcontrol Soundcon;
	public G3_Taiani TAcon;
	public GameObject[] Gmcon;
	public G3_loadassetbundle Assetcn;
	
	
	private bool thisansRW;
	private float thisansX;
	private int stageansright=0;

	private Vector3 bg1pos;
	private Vector3 bG3pos;

	/// <summary>
	/// Gate for monkeyin and monkeycount; it is false during stage changes and after the game ends,
	/// so late animation callbacks do nothing.
	/// </summary>
	private bool monkeyisjumping=false;
	private int monkeynum=0;
	private int monkeyarrivecount=0;
	/// <summary>
	/// Rounds completed in the current stage; the third completed round ends the stage.
	/// </summary>
	private int roundcount=0;
	
	private Vector3 rightface=new Vector3(1,1,1);
	private Vector3 leftface=new Vector3(-1,1,1);
	private Vector3 scalezero=new Vector3(0,0,1);
	
	/// <summary>
	/// Index order over TopPos, reshuffled every round; with five entries, only five of the six
	/// TopPos slots are used in a round.
	/// </summary>
	private int[] numarray={0,1,2,3,4};
	
	/// <summary>
	/// Stage correctness written into the saved record: 1 until any wrong board is hit in the
	/// stage, then 0 until setinit resets it.
	/// </summary>
	private int rwdata = 1;
	/// <summary>
	/// Jump targets laid out as two rows of three positions.
	/// </summary>
	Vector3[] TopPos = {new Vector3(-250,180,500),new Vector3(0,180,500),new Vector3(250,180,500),new Vector3(-250,-40,500),new Vector3(0,-40,500),new Vector3(250,-40,500)};
	
	void Awake()
	{
		Maingameobject=gameObject;
		Mask.SetActive(true);
		
	}

	void Start () 
    {
		clearalldata();
	}
	
	public void Startasset(){
		getthisstagedata(nowlevel);
		monkeynum=ansnum;
		Assetcn.loadasset();
	}

	public void Startgame()
	{
		// savedata appends one result record per stage here, and gamedata holds the list under
		// result; postdata later overwrites the duration and token set here.
		savegamedata = new JsonData ();
		
		gamedata = new JsonData ();

		gamedata ["duration"] = (JsonData)20;
		gamedata ["token"] = (JsonData)"abcc123";
		gamedata ["result"] = savegamedata;
		Soundcon.playBOsound("Boss_motion_OutShow");
		Bosscon.bosscomein();
		Qcon.setquesblocktexture();
		Anscon.putdatainans();
		setinit();
		
		allin();
		Starttime=Time.time;
	}
	
	/// <summary>
	/// Resets per-stage counters and builds zeroed hit tallies, one slot per right answer and one
	/// per wrong answer, so Anstest can index them by the board's ansid. It reads ansarray and
	/// wransarray, so getthisstagedata must run first.
	/// </summary>
	void setinit(){
		monkeyarrivecount=0;
		rwdata = 1;
		
		allansresult=new JsonData();
		allansresult["ans_serials"]=new JsonData();
		for(int i=0;i<ansarray.Count;i++){
			allansresult["ans_serials"].Add(0);

		}
		allansresult["wrans_serials"] = new JsonData ();
		for(int i=0;i<wransarray.Count;i++){
			allansresult["wrans_serials"].Add(0);
		}

		stageansright=0;
		
		Anscon.ansposinit();
		Qcon.setquesinit();
	}
    

	void allin(){
		Qcon.quesbarin();
		if(qtype=="P"){
			Qcon.quesblockallin();
		}
		else if(qtype=="S"){
			Qcon.voiceblockin();
		}
		
	}
	
	/// <summary>
	/// For sound questions, the tip plays, then the question sound, and then the monkeys start,
	/// each wait timed by the clip's length. canplay is raised only around each play call and
	/// lowered during the wait. For other types, the tip plays and the monkeys start at once.
	/// </summary>
	public void startmonkeyin(){
		if(qtype=="S"){
			Soundcon.canplay=true;
			Soundcon.playquestip();
			Soundcon.canplay=false;
			
			// RotateTo is given no rotation values, so it serves only as a timer whose completion
			// calls playques; a missing tip clip gives a zero wait.
			iTween.RotateTo(gameObject,
			                iTween.Hash(
				"time",Soundcon.questip==null ? 0f : Soundcon.questip.length,
				"oncomplete","playques",
				"oncompletetarget",gameObject)
			                );
		}
		else{
			Soundcon.canplay=true;
			Soundcon.playquestip();
			monkeyisjumping=true;
			monkeyin();
		}
	}
	
	void playques(){
		Soundcon.canplay=true;
		Soundcon.playques();
		Soundcon.canplay=false;
		iTween.RotateTo(gameObject,
		                iTween.Hash(
			"time",Soundcon.quessound.length,
			"oncomplete","inaftersound",
			"oncompletetarget",gameObject)
		                );
	}
	
	void inaftersound(){
		Soundcon.canplay=true;
		monkeyisjumping=true;
		monkeyin();
	}

	/// <summary>
	/// Saves the stage record and stops jumping so pending arrivals are ignored. It then clears the
	/// screen, and after a one-second delay on the boss tween it advances through plusstage.
	/// </summary>
	void changestage()
	{
		Debug.Log("111111111111111111111111111111111111+++");
		savedata ();
		monkeyisjumping=false;
		Qcon.quesblockallout();
		Qcon.quesbarout();
		minusblood.transform.localScale=scalezero;
		Anscon.monkeygosmoke();
		iTween.MoveTo(boss,iTween.Hash("delay",1,"oncomplete","plusstage","oncompletetarget",gameObject));
	}
	
	void plusstage(){

		// Stages cycle 0 to 5 and wrap to 0, so question.ques must hold at least six entries.
		if (nowlevel==5){
			nowlevel = 0;
		}
		else{
			nowlevel++;
		}
	
		getthisstagedata(nowlevel);

		Debug.Log ("-----------------------------------" + nowlevel);

		monkeynum=ansnum;
		Qcon.setquesblocktexture();
		Anscon.putdatainans();
		setinit();
		
		allin();
	}
	

	
		
	/// <summary>
	/// Each round reshuffles the board slots, then all five monkeys fly out. Each gets a jump path
	/// to a shuffled TopPos slot, jittered by -50 to 49 on x and y, because Random.Range with ints
	/// excludes the upper bound.
	/// </summary>
	public void monkeyin()
	{
		if(!monkeyisjumping)return;
		
		Anscon.monposran();
		Shuffle(numarray);
		for(int i=0;i<5;i++){
			Manicon[i].monkeyflyout();
			
			Gmcon[i].GetComponent<G3_monjump>().setjumppath(Gmcon[i].transform.position.x,TopPos[numarray[i]].x+1*(Random.Range(-50,50)),TopPos[numarray[i]].y+1*(Random.Range(-50,50)));
		}
	}
	
	/// <summary>
	/// Counts monkey arrivals. Reaching monkeynum ends a round; after the third round the stage
	/// changes, otherwise a new round starts. Example: with 4 answers, 4 arrivals end round 1, and
	/// the twelfth arrival calls changestage.
	/// </summary>
	public void monkeycount()
	{		
		if(!monkeyisjumping)return;
		monkeyarrivecount++;
		if(monkeyarrivecount>=monkeynum)
		{
			roundcount++;
			if(roundcount>=3)
			{
				roundcount=0;
				monkeyarrivecount=0;
				changestage();
			}
			else{
				monkeyarrivecount=0;
				monkeyisjumping=true;
				monkeyin();
			}
		}
	
	}
	
	/// <summary>
	/// Handles a hit on a board. rw says whether the board holds a right answer, and the board's
	/// ansid picks the slot in ans_serials or wrans_serials.
	/// </summary>
	public void Anstest(bool rw,GameObject hitgb,float hitx)
	{
			if(rw){
				Soundcon.playMonkeysound("GoodMonkey_motion_Attack",hitgb.GetComponent<G3_monjump>().monkeyi);

				allansresult["ans_serials"][hitgb.GetComponent<G3_ansboard>().ansid] =(int)allansresult["ans_serials"][hitgb.GetComponent<G3_ansboard>().ansid]+1;
				// Bossminus takes 100 per rock, so at exactly 100 this hit will be the last one,
				// and the mask is turned on.
				if(UIcon.bossblood==100f){
					openmask();
				}
				// Monkeys on the right half are flipped to face left; rockatkend restores
				// rightface.
				if(hitgb.transform.position.x>0){
					hitgb.transform.localScale=leftface;
				}
				hitgb.GetComponent<G3_ansboard>().thismon.monkeythrowrock();
				hitgb.GetComponent<G3_ansboard>().picall.SetActive(false);
				iTween.MoveTo(hitgb,iTween.Hash("time",0.2f,"y",hitgb.transform.position.y+20));
			}
			else{
				Soundcon.playUIsound("SFX_Wrong");
				rwdata = 0;
				
				allansresult["wrans_serials"][hitgb.GetComponent<G3_ansboard>().ansid] =(int)allansresult["wrans_serials"][hitgb.GetComponent<G3_ansboard>().ansid]+1;
				// Playerminus takes 100 per hand attack, so at 100 this wrong hit will end the
				// game.
				if(UIcon.playerblood==100f){
					openmask();
				}
				
				hitgb.GetComponent<G3_ansboard>().thismon.monkeywrongfall();
				
				// wrongpic starts at zero scale, as set in monposran, and pops out to full size
				// here.
				iTween.ScaleTo(hitgb.GetComponent<G3_ansboard>().wrongpic,iTween.Hash(
					"x",1,
					"y",1,
					"time",0.3f,
					"easeType",iTween.EaseType.easeOutElastic
					));
				iTween.MoveTo(hitgb, iTween.Hash (
					"time", 1,
					"y", -500,
					"easeType", iTween.EaseType.linear,
					"oncomplete", "wrongfallend",
					"oncompleteTarget", gameObject
					));
				Soundcon.playBOsound("Boss_motion_Hit");
				Bosscon.bosshit();
				Atkcon.atkscreen();
			}
	}
	public void bosshitend()
	{

	}

	/// <summary>
	/// Called when the boss hand clip finishes; it applies the player damage and ends the game when
	/// blood reaches zero.
	/// </summary>
	public void handhitend()
	{
		UIcon.Playerminus();
		if(UIcon.playerblood<=0){
			goend();
		}
	}

	void wrongfallend()
	{
		monkeycount();
	}
	
	
	/// <summary>
	/// Called with the throwing monkey when its rock lands, and skipped once the player has lost.
	/// It applies boss damage, then either ends the game or shows the minusblood popup at the
	/// monkey. In the second case it drops the monkey off screen, and that drop's completion counts
	/// the monkey as arrived.
	/// </summary>
	public void rockatkend(GameObject mongb)
	{
		if(UIcon.playerblood<=0){
			return;
		}
		Soundcon.playBOsound("Stone_motion_Hit");
		Bosscon.gethit();
		
		stageansright++;
		mongb.transform.localScale=rightface;
		
		UIcon.Bossminus();
		
		if(UIcon.bossblood<=0){
			goend();
		}
		else{
			minusblood.transform.position=mongb.transform.position;
			iTween.ScaleTo(minusblood,iTween.Hash(
				"x",1,
				"y",1,
				"time",0.5f,
				"easeType",iTween.EaseType.easeOutElastic,
				"oncomplete","minusend",
				"oncompleteTarget",gameObject
				));
			
			
			iTween.MoveTo(mongb,iTween.Hash(
				"y",-550,
				"time",1.5f,
				"easeType",iTween.EaseType.linear,
				"oncomplete","rightfallend",
				"oncompleteTarget",gameObject
				));
		}

	}
	public void minusend()
	{
		iTween.ScaleTo(minusblood,iTween.Hash(
			"x",0,
			"y",0,
			"time",0.5f,
			"easeType",iTween.EaseType.easeInElastic,
			"oncomplete","minusend",
			"oncompleteTarget",gameObject
			));
	}
	
	
	void rightfallend()
	{
		monkeycount();
	}
	
	/// <summary>
	/// Same teardown as changestage, then it plays the win sequence if bossblood reached zero and
	/// the lose sequence otherwise.
	/// </summary>
	void goend()
	{
		Soundcon.musicsource.Stop();
		
		
		savedata();
		monkeyisjumping=false;
		Qcon.quesblockallout();
		Qcon.quesbarout();
		minusblood.transform.localScale=scalezero;
		Anscon.monkeygosmoke();
		
		if(UIcon.bossblood<=0f ){
			Soundcon.playUIsound("BGM_Winner");
			Bosscon.bosslose();
			Soundcon.playBOsound("Boss_motion_Die");
		}
		else{
			Soundcon.playUIsound("BGM_Loser");
			Bosscon.bosswin();
			Soundcon.playBOsound("Boss_motion_Win");
		}
		
	}
	/// <summary>
	/// On a win, plays the feedback and, after 3.7 seconds, either sends quiz data or returns to
	/// the lobby. On a loss, the lose clip in G3_Taiani returns to the lobby when it ends.
	/// </summary>
	public void bossendover()
	{
		
		if(UIcon.bossblood<=0f ){
			FeedBackControl.PlayFeedBack();
			StartCoroutine(EndFeedBack());

		}
		else{
			TAcon.talose();
			Soundcon.playBOsound("Lose_OS_001");
		}
		
	}
	
	IEnumerator EndFeedBack()
	{
		yield return new WaitForSeconds(3.7f);
		if(QuizSaveData.IsPlayingQuiz == true)
			GetComponent<QuizSendData>().postdata();
		else
			gobacktolobby();
	}

	
	/// <summary>
	/// Posts the results, then clears the static stage data and unloads unused assets.
	/// </summary>
	public void gobacktolobby()
	{

		postdata();
		
		clearalldata();
		Resources.UnloadUnusedAssets();
	}

	public void closemask()
	{
		Mask.SetActive(false);
	}
	public void openmask()
	{
		Mask.SetActive(true);
	}
	
	
	/// <summary>
	/// Copies the fields of stage nowstage out of alldata into the statics the other controllers
	/// read; the token is taken from the question level, not from the stage.
	/// </summary>
	private void getthisstagedata(int nowstage)
	{
		
		Debug.Log("nowlevel=" + nowlevel);
		
		ansnum=alldata["question"]["ques"][nowstage]["ans"].Count + alldata["question"]["ques"][nowstage]["wrans"].Count;
		
		ansarray=alldata["question"]["ques"][nowstage]["ans"];
		
		wransarray=alldata["question"]["ques"][nowstage]["wrans"];
		
		quesarray=alldata["question"]["ques"][nowstage]["ques"];
		
		questip = (string)alldata["question"]["ques"][nowstage]["qdescription"];
		
		questipsound =(string)alldata["question"]["ques"][nowstage]["qdsound"];
		
		qtype = (string)alldata["question"]["ques"][nowstage]["qtype"];
		
		atype = (string)alldata["question"]["ques"][nowstage]["atype"];
		
		ans_serial = alldata["question"]["ques"][nowstage]["ans_serials"];
		
		wrans_serial = alldata["question"]["ques"][nowstage]["wrans_serials"];
		
		token = (string)alldata["question"]["token"];
		
	}
	
	/// <summary>
	/// Completes the current stage's allansresult with its ids and rwdata and appends it; setinit
	/// rebuilds allansresult, so each stage adds one record.
	/// </summary>
	void savedata()
	{

		allansresult["gameid"]=alldata["question"]["ques"][nowlevel]["gameid"];
		
		allansresult["qid"]=alldata["question"]["ques"][nowlevel]["qid"];
		
		allansresult["correct"] = rwdata;
		
		savegamedata.Add (allansresult);
		
		gamedata["result"] = savegamedata;
		 
	}
	
	/// <summary>
	/// Duration is the whole seconds since Startgame, truncated, so 95.8 s becomes 95. gamedata is
	/// serialised to JSON and posted with sid, and then the statics are cleared.
	/// </summary>
	public void postdata()
	{
		

		Endtime=Time.time;
	
		gamedata ["token"] = (JsonData)token;
		gamedata ["duration"] = (int)(Endtime-Starttime);

		WwwTextLoader _loader = WwwTextLoader.QuizRecordLoader ();
		_loader.Setup.Post.Add("sid", sid);
		_loader.Setup.Post.Add("gameid", "XQG20001");
		_loader.Setup.Post.Add("data", gamedata.ToJson());
		_loader.Ready();
		clearalldata();
	}

	/// <summary>
	/// Resets all stage statics to defaults; alldata and sid must be set again before another game.
	/// </summary>
	void clearalldata()
	{
		nowlevel=0;
		nowsbananas=0;
		ansnum=0;
		totallevel = 0;
		alldata=null;
		ansarray=null;
		wransarray=null;
		quesarray=null;
		questip=null;
		questipsound=null;
		qtype=null;
		atype=null;
		ans_serial=null;
		wrans_serial=null;
		sid=0;
		token=null;
	}

	/// <summary>
	/// Fisher-Yates shuffle in place; Random.Range(0, i+1) yields 0..i, so every order can occur.
	/// </summary>
	void Shuffle(int[] a )
	{
		//洗亂容器內容
		for(int i=a.Length-1;i>0;i--)
		{
			int j = UnityEngine.Random.Range(0,i+1);
			int temp=a[i];
			a[i]=a[j];
			a[j]=temp;
		}
		
	}
	

}
