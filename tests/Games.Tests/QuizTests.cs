using System.Linq;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	public class QuizTests : Game
	{
		void StartPretest(string exam)
		{
			PlayerPrefs.SetString("cid", "1008");
			QuizSaveData.ExamID = exam;
			new GameObject("ClassroomMenu").AddComponent<QuizManager>().getquiz();
		}

		[Fact]
		public void APretestGoesToItsFirstGameWithTheQuestions()
		{
			StartPretest("EX1");

			Assert.True(RunUntilScene("Game_Rescue"), Player.Screen());
			Assert.True(QuizSaveData.IsPlayingQuiz);
			Assert.Equal(new[] { "Game_Rescue", "Game_FakeMonkey" }, Enumerable.Range(0, 2).Select(i => (string)QuizSaveData.GameJsonArray[i]));
			Assert.Equal(2, QuizSaveData.OneGameStage);
			Assert.Equal("EX1.unity3d", QuizSaveData.AssetBundleName);
			Assert.Equal((string)QuizSaveData.QuizAllData["question"]["token"], QuizSaveData.Access_token_pretest);
		}

		[Fact]
		public void AnUnknownPretestStaysAndClearsTheQuiz()
		{
			StartPretest("EX9");

			Assert.True(Player.RunUntil(() => QuizSaveData.ExamID == "", 20));
			Assert.False(QuizSaveData.IsPlayingQuiz);
			Assert.Null(Application.loadedLevelName);
		}
	}
}
