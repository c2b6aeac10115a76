/*
 * Evicts the cached money response so the lobby fetches fresh balances after a quiz, then returns
 * to the lobby.
 */
using CasualLib;
using Exceptions;
using MiniJSON;

public class QuizHandler
{
	public static void OnQuizRecordFinished(string content)
	{
		WebLoaderMemoryCache<string>.Remove(MainServer.QueryMoneyUrl);
		Teleportation.Goto("Lobby");
	}
}
