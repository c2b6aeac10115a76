/*
 * Keeps catalogs of downloaded song and story videos, keyed by item ID, and drives an Android
 * video player over them. After items are registered, Play or PlayAll builds a player from the
 * items whose files are on disk. It gives the player this hidden object's name and callback names,
 * and blocks further plays until the player calls OnPlayFinished. The log callbacks forward to
 * MovieLogger's server report.
 */
using Mp4UnityVideoPlayer;

using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using MiniJSON;
using CasualLib;

/// <summary>
/// Holds one registered video: its server-relative path, and which downloaded variant exists,
/// checking high resolution first.
/// </summary>
public class MovieInformation
{
	public string PartialUrl;

	/// <summary>
	/// Returns the UID short name of the variant that is present, or null when none exists or
	/// PartialUrl is unset; PlayList drops these nulls.
	/// </summary>
	public string UidFilename
	{
		get {
			if(PartialUrl == null){
				return null;
			}
			var mediaName = new MediaNameReslove(PartialUrl);
			
			// 先找高音質MP4
			if(AndroidMd5File.Exists(mediaName.HighResolutionUidShortName())){
				return mediaName.HighResolutionUidShortName();
			}
			
			// 再找標准音質MP4
			if(AndroidMd5File.Exists(mediaName.StandardResolutionUidShortName())){
				return mediaName.StandardResolutionUidShortName();
			}
			
			return null;
		}
	}

	/// <summary>
	/// Tests the same UID names as UidFilename but returns the plain short name, so both properties
	/// pick the same variant.
	/// </summary>
	public string Filename
	{
		get {
			if(PartialUrl == null){
				return null;
			}
			var mediaName = new MediaNameReslove(PartialUrl);
			
			// 先找高音質MP4
			if(AndroidMd5File.Exists(mediaName.HighResolutionUidShortName())){
				return mediaName.HighResolutionShortName();
			}
			
			// 再找標准音質MP4
			if(AndroidMd5File.Exists(mediaName.StandardResolutionUidShortName())){
				return mediaName.StandardResolutionShortName();
			}
			
			return null;
		}
	}
}

public class MovieManager : MovieLogger
{

	static MovieManager _instance = null;
	/// <summary>
	/// Movies holds every item, while Song and Story share the same objects split by kind.
	/// Registering an ID again replaces its entry.
	/// </summary>
	static Dictionary<string, MovieInformation> Movies = new Dictionary<string, MovieInformation>();
	static Dictionary<string, MovieInformation> Song = new Dictionary<string, MovieInformation>();
	static Dictionary<string, MovieInformation> Story = new Dictionary<string, MovieInformation>();
	static string logType = string.Empty;
	/// <summary>
	/// This flag is cleared only in OnPlayFinished; while it is set, Play and PlayAll return at
	/// once.
	/// </summary>
	static bool isPlaying = false;

	/// <summary>
	/// On first use, creates a hidden GameObject that is kept across scene loads and serves as the
	/// player's callback target.
	/// </summary>
	static MovieManager instance
	{
		get {
			if(_instance == null){
				var gameObject = new GameObject("MovieManagerObject");
				_instance = gameObject.AddComponent<MovieManager>();
				DontDestroyOnLoad(gameObject);
			}
			return _instance;
		}
	}

	/// <summary>
	/// An ID registered as both a song and a story stays in both dictionaries, and Play treats it
	/// as a story.
	/// </summary>
	public static void SetSingleSong(string itemId, string partialUrl)
	{
		var info = new MovieInformation();
		info.PartialUrl = partialUrl;

		Movies[itemId] = info;
		Song[itemId] = info;
	}

	public static void SetSingleStory(string itemId, string partialUrl)
	{
		var info = new MovieInformation();
		info.PartialUrl = partialUrl;

		Movies[itemId] = info;
		Story[itemId] = info;
	}

	public static void SetSongs(Dictionary<string, string> songs)
	{
		foreach(KeyValuePair<string, string> entry in songs){
			var itemId = entry.Key;
			var partialUrl = entry.Value;
			SetSingleSong(itemId, partialUrl);
		}
	}

	public static void SetStories(Dictionary<string, string> stories)
	{
		foreach(KeyValuePair<string, string> entry in stories){
			var itemId = entry.Key;
			var partialUrl = entry.Value;
			SetSingleStory(itemId, partialUrl);
		}
	}

	public static List<string> GetSongs()
	{
		List<string> allSongs = new List<string>();
		foreach(var song in PlayList("song")){
			allSongs.Add(song.Filename);
		}
		return allSongs;
	}

	public static List<string> GetStories()
	{
		List<string> allStories = new List<string>();
		foreach(var story in PlayList("story")){
			allStories.Add(story.Filename);
		}
		return allStories;
	}

	/// <summary>
	/// The type picks both the list and the callback, so song gives OnPlaySongLog. With no file of
	/// that type on disk, First throws before the player opens.
	/// </summary>
	public static void PlayAll(string movieType)
	{
		if(isPlaying){
			return;
		}
		var logFunctionName = string.Format("OnPlay{0}Log", FirstCharToUpper(movieType));
		var playlist = PlayList(movieType);
		var player = new AndroidVideoPlayer();
		player.SetGameObjectName(MovieManager.instance.name);
		player.SetFunctionName("OnPlayFinished");
		player.SetLogFunctionName(logFunctionName);
		player.SetVideo(playlist.First().UidFilename);

		foreach(var video in playlist){
			player.AddVideoList(video.UidFilename);
		}

		player.SetAllMode();
		player.Open();
		isPlaying = true;
	}

	/// <summary>
	/// Stories win over songs with the same ID, and an unknown ID does nothing. The chosen item
	/// plays first, with the whole list of its kind queued in single mode.
	/// </summary>
	public static void Play(string itemId) {
		if(isPlaying){
			return;
		}
		if(Story.ContainsKey(itemId)){
			logType = "story";
			var player = new AndroidVideoPlayer();
			player.SetGameObjectName(MovieManager.instance.name);
			player.SetFunctionName("OnPlayFinished");
			player.SetLogFunctionName("OnPlayStoryLog");
			player.SetVideo(Story[itemId].UidFilename);

			foreach(var video in PlayList("story")){
				player.AddVideoList(video.UidFilename);
			}

			player.SetSingleMode();
			player.Open();
			isPlaying = true;

		} else if(Song.ContainsKey(itemId)) {
			logType = "song";
			var player = new AndroidVideoPlayer();
			player.SetGameObjectName(MovieManager.instance.name);
			player.SetFunctionName("OnPlayFinished");
			player.SetLogFunctionName("OnPlaySongLog");
			player.SetVideo(Song[itemId].UidFilename);

			foreach(var video in PlayList("song")){
				player.AddVideoList(video.UidFilename);
			}

			player.SetSingleMode();
			player.Open();
			isPlaying = true;
		}
	}

	/// <summary>
	/// The player calls this by name through the string given to SetLogFunctionName, so renaming it
	/// breaks the report.
	/// </summary>
	void OnPlaySongLog(string callBackResult)
	{
		OnPlayLog(PlayerPropertiy.ChildId, "song", callBackResult);
	}

	void OnPlayStoryLog(string callBackResult)
	{
		OnPlayLog(PlayerPropertiy.ChildId, "story", callBackResult);
	}

	/// <summary>
	/// Any other type gives an empty list, and items with no file on disk are skipped.
	/// </summary>
	static List<MovieInformation> PlayList(string movieType)
	{
		Dictionary<string, MovieInformation> moviePlaylist = new Dictionary<string, MovieInformation>();
		if(movieType == "song"){
			moviePlaylist = Song;
		}else if(movieType == "story"){
			moviePlaylist = Story;
		}
		List<MovieInformation> mlist = new List<MovieInformation>();
		foreach(var val in moviePlaylist){
			if(val.Value.UidFilename != null)
			{
				mlist.Add(val.Value);
			}
		}
		return mlist;
	}

	/// <summary>
	/// For every UIFileName whose name ends one of the comma-separated played paths, calls
	/// OnNewItemClick on its UINewTag; a path ending in clip_ab12.mp4 matches clip_ab12.mp4. Then
	/// clears isPlaying.
	/// </summary>
	void OnPlayFinished(string playedList)
	{
		BackgroundMusicController.IsFoceOffLobby = false;
		UIFileName[] uiFileNameList = GameObject.FindObjectsOfType<UIFileName>();
		foreach(var uiFileName in uiFileNameList)
		{
			foreach(var playedItem in playedList.Split(",".ToCharArray()))
			{
				if(playedItem.EndsWith(uiFileName.GetFileName()))
				{
					uiFileName.GetComponent<UINewTag>().OnNewItemClick();
				}
			}
		}
		isPlaying = false;
	}

	/// <summary>
	/// Appends value to the JSON list stored under index and saves it, unless the value is already
	/// there.
	/// </summary>
	void AddPlayerPrefs(string index, string value)
	{
		var json = new CJsonValue(PlayerPrefs.GetString(index));
		var list = json.GetList();
		if(!list.Contains(value))
		{
			list.Add(value);
			string jsont = Json.Serialize(list);
			PlayerPrefs.SetString(index, jsont);
		}
	}

	static string FirstCharToUpper(string input)
	{
		char firstChar = input.First();
		return firstChar.ToString().ToUpper() + input.Substring(1);
	}

}
