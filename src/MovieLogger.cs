/*
 * Turns a video player's play callback into a server activity record. The callback text is split
 * into filename and duration, an ID is taken from the filename, and a JSON payload is posted to
 * lobby/UpdateActRecord. When no ID is found, nothing is sent.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using MiniJSON;

using CasualLib;

public class MovieLogger : MonoBehaviour {

	protected void OnPlayLog(string memberId, string type, string callBackResult)
	{
		// Expects text like clip_ab12.mp4:30, where the filename comes before the first colon and
		// the duration after it.
		var playInfo = callBackResult.Split(":".ToCharArray());
		var duration = playInfo[1];
		var filename = playInfo[0];

		// 解析檔名，組合 API 參數
		var gameId = ToGameId(filename);
		Debug.Log( gameId );
		if( gameId != null ){
			Dictionary<string, string> jsonData = new Dictionary<string,string>();
			jsonData.Add("Duration", duration);
			jsonData.Add("ActType", type);
			jsonData.Add("ActID", gameId);
			jsonData.Add("MemberID", memberId);

			var loader = WebLoader<WwwTextLoader, string, WebLoaderPoolProxy>.Create();
			loader.Setup.BaseUrl = MainServer.Url + "lobby/UpdateActRecord";
			loader.Setup.Post.Add("params", Json.Serialize(jsonData));
			loader.Load();
		}
	}


	private string ToGameId(string filename){
		// This matches the first underscore followed by letters or digits and a dot, so
		// clip_ab12.mp4 yields ab12.
		var reg = "_(?<GameId>[a-zA-Z0-9]*)\\.";
		var matche = Regex.Match(filename, reg);
		if(matche.Success){
			return matche.Groups["GameId"].Value;
		} else {
			return null;
		}
	}

}
