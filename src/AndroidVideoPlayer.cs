/*
 * Builds a playlist setup for the Android video plugin and opens it: callers set a single video or
 * add list entries, the callback object and method names and one play mode, then Open passes that
 * setup to the Java player.
 */
using UnityEngine;

public class AndroidVideoPlayer {

	AndroidJavaObject setup = new AndroidJavaObject("com.QualeZa.UnityPlugin.VideoPlayer.SongListSetup");

	public void SetVideo( string video) {
		setup.Call ("setVideo", video);
	}

	public void SetGameObjectName( string name) {
		setup.Call ("setGameObjectName", name);
	}

	public void SetFunctionName( string name) {
		setup.Call ("setFunctionName", name);
	}

	public void SetLogFunctionName( string name) {
		setup.Call ("setLogFunctionName", name);
	}
	
	public void AddVideoList( string video ) {
		setup.Call ("addVideoList", video);
	}

	public void SetSingleMode() {
		setup.Call ("setSingleMode");
	}

	public void SetAllMode() {
		setup.Call ("setAllMode");
	}

	public void SetRepeatAllMode() {
		setup.Call ("setRepeatAllMode");
	}

	public void SetRepeatSingleMode() {
		setup.Call ("setRepeatSingleMode");
	}

	public void Open() {
		// Sets IsFoceOffLobby first so the flag is already set when the native player takes over.
		BackgroundMusicController.IsFoceOffLobby = true;
		AndroidJavaClass flowActivity = new AndroidJavaClass("com.QualeZa.UnityPlugin.VideoPlayer.UniVideoPlayer");
		flowActivity.CallStatic ("_UniVideoViewPlay", setup);
	}
}
