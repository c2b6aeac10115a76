/*
 * Fetches this game's quiz questions, or reuses quiz data already held in QuizSaveData, and hands
 * them to G1_MainGame. Start reads the player identifiers from PlayerPrefs. It then either parses
 * the saved data at once or posts the game id through WwwTextLoader and parses the reply when it
 * arrives. Both parse paths set G1_MainGame's static fields before calling Startasset on the main
 * game object.
 */
using UnityEngine;
using LitJson;
using System.Text;
public class G1_getques : MonoBehaviour {	
	private string serverurl;
	public TextAsset testques;
	
	private string gameid = "XQG20002";
	private string uid = string.Empty;
	private string cid=string.Empty;
	private string accesstoken = string.Empty;
	private string getquizurl = "webservices/game/quiz.ashx";
	
	// Use this for initialization
	void Start () {
		
		serverurl = MainServer.Url;
		
		cid = PlayerPrefs.GetString("cid","1008");
        uid = PlayerPrefs.GetString("uid", "10000012");
        accesstoken = PlayerPrefs.GetString("AccessToken","YOUR_ACCESS_TOKEN");
		if (QuizSaveData.IsPlayingQuiz) {
			parseQuizJsonData (QuizSaveData.QuizAllData);
		}
		else {
			getquiz();
		}
	}
	
	public void getquiz(){
		WwwTextLoader www = WwwTextLoader.QuizQuestionLoader();
		www.Setup.Post.Add("gameid", gameid);
		www.OnLoadedFinish += new System.Action<string> (WaitResponse_Sendapppurchase);
		www.Ready();
	}
	
	private void WaitResponse_Sendapppurchase(string content){
		
		// The reply arrives later, and Unity's overloaded null check is true once this component
		// has been destroyed, so a late reply is dropped.
		if(this == null)
			return;
		if(testques != null){
			parseJsonData(content);
		}
		else{
			parseJsonData(content);
		}
	}
	
	public void parseJsonData(string content){
		JsonData jsondata;
		jsondata = JsonMapper.ToObject(content);
		if((int)jsondata["status"] ==1){
			G1_MainGame.level =(int)jsondata["level"];
			G1_MainGame.sid =(int)jsondata["sid"];
			G1_MainGame.totallevel = jsondata["question"]["ques"].Count;
			G1_MainGame.alldata = jsondata;
		}
		else{
			Teleportation.Goto("Lobby");
			return;
		}
		G1_MainGame.Maingameobject.GetComponent<G1_MainGame>().Startasset();
	}
	
	public void parseQuizJsonData(JsonData jsonData){
		if((int)jsonData["status"] ==1){
			G1_MainGame.totallevel = QuizSaveData.OneGameStage;
			Debug.Log("3");
			G1_MainGame.alldata = jsonData;
			Debug.Log("4");
		}
		G1_MainGame.Maingameobject.GetComponent<G1_MainGame>().Startasset();
	}
}
