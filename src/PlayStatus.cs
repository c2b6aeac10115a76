/*
 * On enable it queues a LevelEarth scene setup that loads knowledge, stores it and steps the game
 * machine back. It then recycles every ResourceDefine under all root canvases and jumps to a quiz
 * game. The first pick is random; later picks take the next game in order.
 */
using UnityEngine;
using CasualLib;
using System;

public class PlayStatus : GameStatus<PlayStatus>
{
	private int gameIdx =-1;

	protected override void OnEnableHandle()
	{
		SceneInitialSetting.Push("LevelEarth", ()=>
		{
			var loader = WwwTextLoader.KnowledgeLoader();
			loader.OnLoadedFinish += (result) => 
			{
				Logger.d(result);

				PlayerProgress.SetKnowledge(result);

				GameStatusMachine.Back();
			};
			
			loader.Ready();
		});

		var roots = GameObject.FindObjectsOfType<UIRootCanvas>();

		foreach(var root in roots)
		{
			var defines = root.GetComponentsInChildren<ResourceDefine>();
			foreach(var define in defines)
			{
				define.Recycle();
			}
		}

		var quizs = PlayerProgress.QuizGames();

		if(gameIdx == -1)
		{
			gameIdx = UnityEngine.Random.Range(0, quizs.Count);
		}
		else
		{
			// Example: with 4 quizzes, index 3 wraps around to 0.
			gameIdx = (gameIdx + 1)%quizs.Count;
		}

		Teleportation.Goto(quizs[gameIdx]);

	}
}
