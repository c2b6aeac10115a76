/*
 * Starts an Android camera or album flow through a Java plugin, passing this instance's setup
 * object; call setWidthSize before a Start method, because the flow receives the setup as
 * configured at that moment.
 */
using UnityEngine;

public class AndroidCommunityPhotoTaker {

	AndroidJavaObject setup = new AndroidJavaObject("com.QualeZa.UnityPlugin.CommunityPhotoTaker.PhotoTakerSetup");

	public void setWidthSize( int widthSize) {
		setup.Call ("setWidthSize", widthSize);
	}

	public void StartCameristFlow(){
		AndroidJavaClass flowActivity = new AndroidJavaClass("com.QualeZa.UnityPlugin.CommunityPhotoTaker.PhotoTakerActivity");
		flowActivity.CallStatic ("startCameristFlow", setup);
	}

	public void StartAlbumFlow(){
		AndroidJavaClass flowActivity = new AndroidJavaClass("com.QualeZa.UnityPlugin.CommunityPhotoTaker.PhotoTakerActivity");
		flowActivity.CallStatic ("startAlbumFlow", setup);
	}
}
