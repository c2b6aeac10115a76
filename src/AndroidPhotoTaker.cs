/*
 * Configures the Android photo plugin's setup object with the receiving GameObject and function
 * names and a cut mode, then a Start method passes that setup to the Java activity for the camera
 * or the album; make the Set calls before Start.
 */
using UnityEngine;

public class AndroidPhotoTaker {

	AndroidJavaObject setup = new AndroidJavaObject("com.QualeZa.UnityPlugin.PhotoTaker.PhotoTakerSetup");

	public void SetGameObjectName( string name) {
		setup.Call ("setGameObjectName", name);
	}

	public void SetFunctionName( string name) {
		setup.Call ("setFunctionName", name);
	}

	public void SetBackgroundCutMode() {
		setup.Call ("setBackgroundCutMode");
	}

	public void SetHeadShotCutMode() {
		setup.Call ("setHeadShotCutMode");
	}

	public void StartCameristFlow(){
		AndroidJavaClass flowActivity = new AndroidJavaClass("com.QualeZa.UnityPlugin.PhotoTaker.PhotoTakerActivity");
		flowActivity.CallStatic ("startCameristFlow", setup);
	}

	public void StartAlbumFlow(){
		AndroidJavaClass flowActivity = new AndroidJavaClass("com.QualeZa.UnityPlugin.PhotoTaker.PhotoTakerActivity");
		flowActivity.CallStatic ("startAlbumFlow", setup);
	}
}
