/*
 * Sends a finished quiz's results to the server and decides where the player goes next. postdata
 * drops cached lobby replies and builds a JSON body with the session token, the elapsed seconds,
 * the collected results and the fast login flag. It posts that body with the pretest token, child
 * ID and exam ID, then resets the shared state while keeping the fast login flag in
 * testisfirstlogin. When the reply arrives, fast login sessions go to a report scene or a message
 * box, depending on WebViewLobbyGameNotify.FastGameTemp. Other sessions either show the reward
 * board or return to the lobby.
 */
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;
using LitJson;
using CasualLib;

public class QuizSendData : MonoBehaviour
{
	private string productid=string.Empty;
	UIWwwLoading mUILoading;
	

	int testisfirstlogin;
	public void postdata(){
		string childid =PlayerPrefs.GetString("cid", "37");
		productid=QuizSaveData.ExamID;
		//remove pretest info about this child(childid)
		CasualLib.WebLoaderMemoryCache<string>.Remove(MainServer.Url + "lobby/GetPreTest?ChildID=" + childid);
	
		
		// Time.time counts seconds since startup, so duration is the time since parseJsonData
		// stored StartTime, truncated: 95.8 s becomes 95.
		float nowtime=Time.time;
	
 	
		JsonData jdList = new JsonData();
		// The token is read here, before the InitialAll at the end clears QuizAllData.
		jdList["token"]=(string)QuizSaveData.QuizAllData["question"]["token"];
		jdList["duration"]=(int)(nowtime-QuizSaveData.StartTime);
		jdList["result"]=QuizSaveData.QuizSendGamedata;
		string url =MainServer.Url+"appwebview/SendScore";
		jdList["fastlogin"]=QuizSaveData.IsFastLogin;
		try{
		
		jdList.ToJson();
		}catch(System.Exception ex){
		UnityEngine.Debug.LogException(ex);
		}

		
		var wwwloader= CasualLib.WebLoader<WwwTextLoader, string, WebLoaderPoolProxy>.Create();
		
		wwwloader.Setup.BaseUrl = url;
		wwwloader.Setup.Post.Add("access_token",QuizSaveData.Access_token_pretest);
		wwwloader.Setup.Post.Add("cid", childid);
		wwwloader.Setup.Post.Add("examid", QuizSaveData.ExamID);
		wwwloader.Setup.Post.Add("data", jdList.ToJson());
		
		Debug.Log(jdList.ToJson());
	

		
		// The cached parent display list is dropped so that it reloads after the score is saved.
		CasualLib.WebLoaderMemoryCache<string>.Remove(MainServer.Url+ "lobby/GetParentDisplayListAll");
		wwwloader.AddExceptionHandler<UIWwwGameLoaderRetry >();
		wwwloader.SetLoadingSpinner(new WwwLoadingSpinner());
		
		wwwloader.OnLoadedFinish += WaitResponse_Sendapppurchase;
		wwwloader.Ready();

		// InitialAll zeroes IsFastLogin; this copy keeps the flag for the reply handler, and the
		// restored static keeps it for the next session.
		testisfirstlogin=QuizSaveData.IsFastLogin;
		QuizSaveData.InitialAll();
		QuizSaveData.IsFastLogin=testisfirstlogin;
			
	}
		
	void WaitResponse_Sendapppurchase(string content){

		// Parsing starts at the first brace to skip any leading text; a reply without a brace
		// gives -1, and Substring then throws.
		int startIndex=content.IndexOf("{");
		
		JsonData jsonDataww = JsonMapper.ToObject<JsonData>(content.Substring(startIndex));

			Debug.Log("WWW connect success: " + content);
	
		//go back to lobby
			QuizSaveData.InitialAll();
		
			Resources.UnloadUnusedAssets();
		
		if(testisfirstlogin==1){
			if(WebViewLobbyGameNotify.FastGameTemp==1){
				Teleportation.Goto("ExperiencePretestReport");
			}else{
				calloutBannerpretestbox();
			}
		}else{
			parseSuccessJsonData(jsonDataww);
		}	
	}
	
	
		  
	public void parseSuccessJsonData(JsonData jsonData){
		  QuizSaveData.InitialAll();
		
		Resources.UnloadUnusedAssets();
		jsonData["data"].SetJsonType(JsonType.Object);
		// No entries under data means there is nothing to show, so the player goes back to the
		// lobby.
		if(jsonData["data"].Count==0){
		Teleportation.Goto("Lobby");}else{
			GameObject HI=(GameObject)Instantiate(Resources.Load("SuccessBoard"));
			// Otherwise the board shows the entry's Description and integer value, and the cached
			// reply for MainServer.QueryMoneyUrl is dropped so it loads fresh.
			HI.GetComponent<QuizSuccessBoard>().ChangeTitle(jsonData["data"]["Description"].ToString(),(int)jsonData["data"]["value"]);
		
		
			CasualLib.WebLoaderMemoryCache<string>.Remove(MainServer.QueryMoneyUrl);
	
		}
	}
	
	
	private void ClearCache(string ProductID)
	{
		var content = CasualLib.WebLoaderMemoryCache<string>.Get(MainServer.Url+ "lobby/GetParentDisplayListAll");
		var dictData = MiniJSON.Json.Deserialize(content) as Dictionary<string, object>;
		var YWclass = (List<object>)dictData["YW.ClassroomList"];
		foreach(var item in YWclass){
			var YData = (Dictionary<string,object>)item;
			Debug.Log("==================" + YData["ProductID"].ToString());
			if(YData["ProductID"].ToString()== ProductID){
				YWclass.Remove(item);
				break;
			}
		}
		
		CasualLib.WebLoaderMemoryCache<string>.Set(MainServer.Url+ "lobby/GetParentDisplayListAll",MiniJSON.Json.Serialize(dictData));
	}
	void calloutBannerpretestbox(){		
		// The message box has one button, and both that button and the close button return to the
		// lobby.
		UIMessageBox MessageBox = UIAlert.AddUIMessageBox("WWW/UIMessageBox");
		
		// add back button.
		UIMessageBoxButton Button = MessageBox.AddButton<UIMessageBoxButton>();
		Button.ResourcePath = "WWW/UIMessageBoxButton";
		Button.Text = "回儿童首页";
		Button.OnClick += OnBackClick;
		MessageBox.OnCloseClick += OnBackClick;
		// add a text in content.
		UIMessageBoxTextContent Content = MessageBox.AddContent<UIMessageBoxTextContent>();
		Content.ResourcePath = "WWW/UIMessageBoxTextContent";
		Content.Text = CommonData.UIContent(800003);
		
		MessageBox.Show();
		
	}
	void OnBackClick()
	{
		Teleportation.Goto("Lobby");
	}
}
