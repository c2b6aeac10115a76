/*
 * Gets the quiz JSON, from saved quiz data or by posting gameid to the quiz service, stores level,
 * sid, question count and the whole data in G2_MainGame statics, then starts asset loading through
 * Startasset. A non-1 status, or a reply with no JSON object, sends the player to the lobby
 * instead.
 */
using UnityEngine;
using LitJson;

public class G2_getques : MonoBehaviour {
	public TextAsset testques;
	string gameid="XQG20003";
	string uid=string.Empty;
	string cid=string.Empty;
	string accesstoken=string.Empty;
	string serverurl=string.Empty;
	string getquizurl="webservices/game/quiz.ashx";


	void Start () {
		serverurl=MainServer.Url;

		// Each stored value falls back to the default given here when it is absent.
		cid=PlayerPrefs.GetString("cid","1008");
		uid=PlayerPrefs.GetString("uid","10000012"); //使用者id	
		accesstoken=PlayerPrefs.GetString("AccessToken","YOUR_ACCESS_TOKEN");//accesstoken


		if (QuizSaveData.IsPlayingQuiz)
		{
			parseQuizJsonData(QuizSaveData.QuizAllData);
		}
		else
		{
			getquiz();
		}
	}

	public void getquiz(){
		WwwTextLoader loader = WwwTextLoader.QuizQuestionLoader();
		loader.Setup.Post.Add("gameid", gameid);
		loader.OnLoadedFinish += WaitResponse_Sendapppurchase;
		loader.Ready ();
	}

	
	void WaitResponse_Sendapppurchase(string content){
		// If testques is assigned, its text is parsed and the server reply is ignored.
		if (testques != null) {
			JsonData jsondata = JsonMapper.ToObject<JsonData>(testques.text);
			parseJsonData(jsondata);
		} else {
			// Text before the first "{" is dropped, so a reply like "xx{...}" parses from the
			// brace.
			int startindex=content.IndexOf("{");
			if (startindex<0) {
				Teleportation.Goto("Lobby");
				return;
			}
			string seramanswer=content.Substring(startindex);
			JsonData jsondata = JsonMapper.ToObject<JsonData>(seramanswer);
			
			Debug.Log ("WWW connect success: " + content);	
			parseJsonData(jsondata);
		}

		
	}

	public void parseJsonData(JsonData jsonData){
		if ((int)jsonData["status"] == 1) {
			G2_MainGame.level=(int)jsonData["level"];
			G2_MainGame.sid=(int)jsonData["sid"];
			G2_MainGame.totallevel=jsonData["question"]["ques"].Count;
			G2_MainGame.alldata=jsonData;
		} else {
			Teleportation.Goto("Lobby");
			return;
		}

		G2_MainGame.Maingameobject.GetComponent<G2_MainGame>().Startasset();
	
	}

	public void parseQuizJsonData(JsonData jsonData){
		// Unlike parseJsonData, a non-1 status here still calls Startasset, with alldata and
		// totallevel left unchanged.
		if ((int)jsonData["status"] == 1) {
			G2_MainGame.totallevel=QuizSaveData.OneGameStage;
			G2_MainGame.alldata=jsonData;
		} 
		
		G2_MainGame.Maingameobject.GetComponent<G2_MainGame>().Startasset();
		
	}

	
}
