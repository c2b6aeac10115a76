/*
 * Holds quiz session state in statics that persist across scenes: the game list, the fetched quiz
 * data, the exam ID and token, the start time, the results to send, the stages per game and the
 * fast login flag. InitialAll resets everything except AssetBundleName, Redirecturl and
 * OneGameStage. Callers that need IsFastLogin therefore save it before the call and restore it
 * afterward.
 */
using UnityEngine;
using MiniJSON;
using LitJson;

public class QuizSaveData : MonoBehaviour
{
	public static bool IsPlayingQuiz;
	public static JsonData GameJsonArray;
	public static int NowPlayingQuizID;
    public static string AssetBundleName=string.Empty;
	public static string ExamID=string.Empty;
	public static string Access_token_pretest=string.Empty;
	public static string Redirecturl=string.Empty;
	  public static JsonData QuizAllData;

	 public static float StartTime;
	 public static JsonData QuizSendGamedata;
	 public static int OneGameStage;
	 public static int IsFastLogin;
	 
	 
	 public static QuizFlowControl flowControl;
	public static void InitialAll(){
		QuizSendGamedata=new JsonData();
		IsPlayingQuiz = false;
		GameJsonArray = new JsonData();
		NowPlayingQuizID = 0;
		QuizAllData=new JsonData();
		StartTime=0;
		ExamID=string.Empty;
		Access_token_pretest=string.Empty;
		IsFastLogin=0;
		flowControl=QuizFlowControl.None;
	}
	
	
	
}
