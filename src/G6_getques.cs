/*
 * Gets the quiz JSON and passes it to G6_MainGame. Start reads ids from PlayerPrefs, then either
 * parses the saved quiz data when a quiz is in progress or posts a request through WwwTextLoader.
 * A successful parse fills G6_MainGame's static fields and calls Startasset, which begins the
 * asset loading; failures send the player to the Lobby.
 */
using UnityEngine;

using LitJson;

public class G6_getques : MonoBehaviour {
	private string gameid = "XQG20005";
    private string uid = string.Empty;
    private string cid = string.Empty;
    private string accesstoken=string.Empty;
    private string getquizurl = "webservices/game/quiz.ashx";
    public TextAsset testques;
    private string serverurl;

    void Start () {
        serverurl = MainServer.Url;
        cid = PlayerPrefs.GetString("cid", "1008");
        uid = PlayerPrefs.GetString("uid", "10000012");
        accesstoken = PlayerPrefs.GetString("AccessToken", "ACCESS_TOKEN_PLACEHOLDER");

        if (QuizSaveData.IsPlayingQuiz)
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
        loader.OnLoadedFinish += this.WaitResponse_Sendapppurchase;
        loader.Ready();
    }
    
    private void WaitResponse_Sendapppurchase(string content)
    {
        // If testques is assigned, it replaces the server response entirely.
        if (testques != null)
        {
            JsonData mydata = JsonMapper.ToObject<JsonData>(testques.text);
            parseJsonData(mydata);
        }
        else
        {
            // Text before the first '{' is dropped, so "ok{...}" is parsed from index 2. A
            // response with no brace at all goes to the Lobby.
            int i = content.IndexOf("{");
            if (i < 0)
            {
                Teleportation.Goto("Lobby");
                return;
            }
            JsonData mydata = JsonMapper.ToObject<JsonData>(content.Substring(i));
            Debug.Log("WWW connect success: " + content);
            parseJsonData(mydata);
        }
    }

    public void parseJsonData (JsonData jsonData ){
        // Status 1 stores level, sid, the count of question.ques entries and the whole data. Any
        // other status leaves for the Lobby before Startasset.
        if ( (int)jsonData["status"] == 1 ){
                G6_MainGame.level = (int)jsonData["level"];
                G6_MainGame.sid = (int)jsonData["sid"];
                G6_MainGame.totallevel = jsonData["question"]["ques"].Count;
                G6_MainGame.alldata = jsonData;
        }
        else
        {
            Teleportation.Goto("Lobby");
            return;
        }
		G6_MainGame.Maingameobject.GetComponent<G6_MainGame>().Startasset();
    }

    public void parseQuizJsonData(JsonData jsonData)
    {
        // Here a status other than 1 does not lead to the Lobby: Startasset runs either way.
        // totallevel comes from QuizSaveData.OneGameStage, not from the JSON.
        if ((int)jsonData["status"] == 1)
        {
            G6_MainGame.totallevel = QuizSaveData.OneGameStage;
            G6_MainGame.alldata = jsonData;
        }
        G6_MainGame.Maingameobject.GetComponent<G6_MainGame>().Startasset();
    }
}
