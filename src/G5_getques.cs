/*
 * Fetches the question set at Start, either from saved quiz data or by posting the game id to the
 * quiz loader. It stores the parsed JSON and counts in G5_MainGame's statics and then calls
 * Startasset to begin loading assets. When a testques asset is assigned, it replaces the server
 * reply. A reply with no JSON object or a status other than 1 sends the player to the Lobby scene.
 */
using UnityEngine;
using LitJson;

public class G5_getques : MonoBehaviour {
	
	string serverurl ;
	
	public TextAsset testques;
	
	string gameid = "XQG20006";
	
	string uid=string.Empty;
	string cid=string.Empty;
	string accesstoken=string.Empty;
	
	string getquizurl=string.Empty;
	
	void Start () {
		
        serverurl = MainServer.Url;
		// PlayerPrefs returns the second argument when the key has never been saved.
		cid =PlayerPrefs.GetString ("cid","1008");
		uid =PlayerPrefs.GetString ("uid","10000012");
		accesstoken= PlayerPrefs.GetString("AccessToken","ACCESS_TOKEN_PLACEHOLDER");
		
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

        var post = WwwTextLoader.QuizQuestionLoader();
        post.Setup.Post.Add("gameid",gameid);
        // The handler runs when the post finishes, and its content argument is ignored if testques
        // is set.
        post.OnLoadedFinish += WaitResponse_Sendapppurchase;
        post.Ready();	
		
	}
    private void WaitResponse_Sendapppurchase(string content)
    {

        if (testques != null)
        {
            JsonData aaaa = JsonMapper.ToObject<JsonData>(testques.text);
            parseJsonData(aaaa);
        }
        else
        {

            //如果有UTF8的BOM閥頭的話 minijson會抓不到格式請特別注意
            int ringt = content.IndexOf("{");
            // A reply with no '{' holds no JSON object and goes to the Lobby. Otherwise parsing
            // starts at the first brace, so any bytes before it are dropped.
            if (ringt < 0)
            {
                Teleportation.Goto("Lobby");
                return;
            }
            JsonData aaaa = JsonMapper.ToObject<JsonData>(content.Substring(ringt));
            Debug.Log("WWW connect success: " + content);
            parseJsonData(aaaa);
        }
    }
	public void parseJsonData (JsonData jsonData){
		if ((int)jsonData["status"] == 1)
        {
			G5_MainGame.level = (int)jsonData["level"];
			G5_MainGame.sid = (int)jsonData["sid"];
            // totallevel is the number of entries in question.ques.
            G5_MainGame.totallevel = jsonData["question"]["ques"].Count;
            G5_MainGame.alldata = jsonData;
        }
        else
        {
            Teleportation.Goto("Lobby");
        }
		// Startasset is called after the status branch, whichever branch was taken.
		G5_MainGame.Maingameobject.GetComponent<G5_MainGame>().Startasset ();
		}

    public void parseQuizJsonData(JsonData jsonData)
    {

        if ((int)jsonData["status"] == 1)
        {
            // Saved quiz data takes its stage count from QuizSaveData, not from the length of the
            // ques array.
            G5_MainGame.totallevel = QuizSaveData.OneGameStage;
            G5_MainGame.alldata = jsonData;
        }
        G5_MainGame.Maingameobject.GetComponent<G5_MainGame>().Startasset();
    }
}
