/*
 * Takes the page's request to play a pretest (OnReceiveLobbyGameNotify?ExamID=..[&ChildID=..]
 * [&IsFastLogin=true]): it stores the exam ("ExamId", read by the report pages) and the child, and
 * starts the quiz through QuizManager. FastGameTemp keeps whether the last game came from a fast
 * login page, so that the quiz comes back to the experience report.
 */
using UnityEngine;

public class WebViewLobbyGameNotify : MonoBehaviour
{
	public static int FastGameTemp;

	void OnReceiveLobbyGameNotify(UniWebViewMessage message)
	{
		string examId, fastLogin, childId;
		if (!message.args.TryGetValue("ExamID", out examId)) {
			return;
		}
		if (message.args.TryGetValue("ChildID", out childId)) {
			PlayerPrefs.SetString("cid", childId);
		}
		message.args.TryGetValue("IsFastLogin", out fastLogin);
		FastGameTemp = (fastLogin == "1" || fastLogin == "true") ? 1 : 0;
		PlayerPrefs.SetString("ExamId", examId);
		QuizSaveData.InitialAll();
		QuizSaveData.ExamID = examId;
		QuizSaveData.IsFastLogin = FastGameTemp;
		QuizManager quiz = GetComponent<QuizManager>();
		if (quiz == null) {
			quiz = gameObject.AddComponent<QuizManager>();
		}
		quiz.getquiz();
	}
}
