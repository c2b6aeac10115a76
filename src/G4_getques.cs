/*
 * Gets the question set and hands it to G4_MainGame: in quiz mode from data QuizSaveData already
 * holds, otherwise by posting the game id to the quiz question service. A successful parse fills
 * the static fields and calls Startasset to begin loading; a failed parse or an unusable response
 * goes back to the Lobby scene.
 */
using UnityEngine;
using LitJson;

public class G4_getques : MonoBehaviour {
	//假設連server沒網路，手動load一個json進來
	private string serverurl;
	public TextAsset testques;
	private string gameid = "XQG20004";
	private string uid = string.Empty;
	private string cid = string.Empty;
	private string accesstoken = string.Empty;
	private string getquizurl = "webservices/game/quiz.ashx";

	void Start ()
	{
		serverurl = MainServer.Url;
		
		cid = PlayerPrefs.GetString("cid","1008");
		uid = PlayerPrefs.GetString("uid","10000012");
		accesstoken = PlayerPrefs.GetString("AccessToken","YOUR_ACCESS_TOKEN");
		
		if(QuizSaveData.IsPlayingQuiz)
		{			
			parseQuizJsonData(QuizSaveData.QuizAllData);
		}
		else
		{
			getquiz();
		}
	}

	public void getquiz()
	{
		WwwTextLoader loader = WwwTextLoader.QuizQuestionLoader();
		
		loader.Setup.Post.Add("gameid", gameid);
		
		// The handler receives the raw response text when the request finishes.
		loader.OnLoadedFinish += new System.Action<string>(WaitResponse_Sendapppurchase);
		
		loader.Ready();
		
	}

	void  WaitResponse_Sendapppurchase(string content)
	{
		// When testques is assigned, its text is parsed in place of the server response.
		if(testques != null){
			JsonData returndatas = JsonMapper.ToObject<JsonData>(testques.text);
			parseJsonData (returndatas);
		}
		else{
			// Skips any text before the first '{'; a response with no '{' goes back to the lobby.
			int isstart= content.IndexOf("{");
			if(isstart<0){
				Teleportation.Goto("Lobby");
				return;
			}
			JsonData returndatas = JsonMapper.ToObject<JsonData>(content.Substring (isstart));
			Debug.Log ("WWW connect success: " + content.Length + " chars");
			parseJsonData (returndatas);
		}

	}

	public void parseJsonData(JsonData jsonData)
	{
		// Status 1 means success; totallevel becomes the number of entries in question.ques.
		if((int)jsonData["status"]==1)
		{
			G4_MainGame.level = (int)jsonData["level"];
			G4_MainGame.sid =(int)jsonData["sid"];
			G4_MainGame.totallevel = jsonData["question"]["ques"].Count;
			G4_MainGame.alldata = jsonData;//把json初始化後所有的資料給G4_MainGame
		}
		else
		{
			Teleportation.Goto("Lobby");
			return;
		}
		G4_MainGame.Maingameobject.GetComponent<G4_MainGame>().Startasset ();
	}
	
	public void parseQuizJsonData(JsonData jsonData)
	{

		if((int)jsonData["status"]==1)
		{
			// Quiz mode plays only a slice of the shared question list, OneGameStage questions per
			// game.
			G4_MainGame.totallevel = QuizSaveData.OneGameStage;
			G4_MainGame.alldata = jsonData;//把json初始化後所有的資料給G4_MainGame
		}
		// Startasset is called whatever the status is.
		G4_MainGame.Maingameobject.GetComponent<G4_MainGame>().Startasset ();
	}
}
