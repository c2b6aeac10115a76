/*
 * Fetches a quiz from the server and turns the reply into session state. getquiz reads the exam
 * ID, the fast login flag and the server address from shared statics and stored player prefs,
 * posts them through a web loader and hands the text reply to parseJsonData. On status 1,
 * parseJsonData resets QuizSaveData and stores the full reply, its token and the game list mapped
 * to scene names. It also works out how many questions each game gets, then loads the first scene.
 * Any other status only resets the state.
 */
using System;
using System.IO;
using UnityEngine;
using MiniJSON;
using LitJson;

public class QuizManager : MonoBehaviour {
	public	string gameid = string.Empty,
	uid = string.Empty,
	cid = string.Empty,
	examid = string.Empty,
	accesstoken = string.Empty,
	serverurl = string.Empty;
	private string getquizurl = "appwebview/preTest";
	
	public TextAsset testques;
	
	int isfastlogintest;
		
	public void getquiz(){
		// The flag and exam ID are read before any reset, because InitialAll clears both;
		// parseJsonData restores the flag from this field.
		isfastlogintest=QuizSaveData.IsFastLogin;
		examid = QuizSaveData.ExamID;
		serverurl = MainServer.Url;
		cid = PlayerPrefs.GetString("cid", "1008");
		uid = PlayerPrefs.GetString("uid", "10000012");
		accesstoken = PlayerPrefs.GetString("AccessToken", "YOUR_ACCESS_TOKEN");
		if (ProductName.IsMeltaTo ()) {
			QuizSaveData.InitialAll();
		}
		
		string url = serverurl + getquizurl;
		Debug.Log(url);
		// The loader retries through UIWwwGameLoaderRetry and shows a spinner, and the reply
		// handler is attached before Ready starts the request.
		var Sendapppurchase = CasualLib.WebLoader<WwwTextLoader, string, WebLoaderPoolProxy>.Create();
		
		Sendapppurchase.Setup.BaseUrl = url;
		
		Sendapppurchase.Setup.Post.Add("access_token", accesstoken);
		Sendapppurchase.Setup.Post.Add("cid", cid);
		Sendapppurchase.Setup.Post.Add("examid", examid);
		
		Sendapppurchase.AddExceptionHandler<UIWwwGameLoaderRetry >();
		Sendapppurchase.SetLoadingSpinner(new WwwLoadingSpinner());
		
	    Sendapppurchase.OnLoadedFinish += WaitResponse_Sendapppurchase;
		Sendapppurchase.Ready();
		

	}
	void WaitResponse_Sendapppurchase(string content){
		Debug.Log("WWW connect success: " + content);
		JsonData jsonData = JsonMapper.ToObject<JsonData>(content);	
		parseJsonData(jsonData);
		
		
	}
	
	public void parseJsonData(JsonData jsonData){
		
		
		if((int)jsonData["status"]==1){
			
			QuizSaveData.InitialAll();
			QuizSaveData.IsFastLogin=isfastlogintest;
			QuizSaveData.IsPlayingQuiz=true;
		
			QuizSaveData.GameJsonArray=jsonData["Games"];
			QuizSaveData.QuizAllData=jsonData;
			QuizSaveData.StartTime=Time.time;
			QuizSaveData.AssetBundleName=examid+".unity3d";
			QuizSaveData.ExamID=examid;
			QuizSaveData.Access_token_pretest=(string)jsonData["question"]["token"];
			Debug.Log("+++++++++++++++++++++++++");
			
			// Fast login replaces the server's game list with two fixed scenes and gives each game
			// nine stages.
			if(QuizSaveData.IsFastLogin==1){
				JsonData redirecturl=new JsonData();
				redirecturl.Add("Game_FakeMonkey");
				redirecturl.Add("Game_Valley");
				QuizSaveData.GameJsonArray=redirecturl;
				QuizSaveData.OneGameStage=9;
				Debug.Log(",,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,," + QuizSaveData.GameJsonArray.Count);
			}else{
			// Both counts are integers, so the division already floors: 10 questions over 3 games
			// gives 3 per game.
			QuizSaveData.OneGameStage=Mathf.FloorToInt(jsonData["question"]["ques"].Count/jsonData["Games"].Count);
			
			for (int i=0; i<jsonData["Games"].Count; i++) {
				// Scene names overwrite the IDs in place, because GameJsonArray refers to the same
				// JsonData as jsonData["Games"].
				QuizSaveData.GameJsonArray[i]=GetSceneName((string)jsonData["Games"][i]);
			}
			}
			
			
			QuizSaveData.NowPlayingQuizID=0;
			Teleportation.Goto((string)QuizSaveData.GameJsonArray[0]);
			
		}else{
			QuizSaveData.InitialAll();
			Debug.LogError("get quiz fail");
		}
		
	}
	/// <summary>
	/// Unknown IDs map to "0".
	/// </summary>
	public string GetSceneName(string Gameid){	
		switch(Gameid){
		case "XQG20002":
			return "Game_FakeMonkey";
		case "XQG20003":
			return "Game_Valley";
		case "XQG20004":
			return "Game_Rescue";
			
		case "XQG20005":
			return "Game_WaterBall";
			
		case "XQG20006":
			return "Game_Combo";
			
		default:
			return "0";
		}
	}
	/// <summary>
	/// Maps IDs "1" to "4" to bundle file names; any other ID gives "0".
	/// </summary>
	public string GetAssetbundleName(string Gameid){	
		switch(Gameid){
		case "1":
			return "Examine1.unity3d";
		case "2":
			return "Examine2.unity3d";
		case "3":
			return "Examine3.unity3d";
		case "4":
			return "Examine4.unity3d";
		default:
			return "0";
		}
	}
	private void Shuffle(int[] a){
		
		for(int i = a.Length - 1;i > 0;i-- ){//Knuth-Fisher-Yates shuffle
			int j = UnityEngine.Random.Range(0, i + 1);
			
			int temp = a[i];
			a[i] = a[j];
			a[j] = temp;
		}
		
	}}
