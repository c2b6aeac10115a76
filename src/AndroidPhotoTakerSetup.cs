/*
 * Stores the photo upload URL in a static field of a Java setup class.
 */
using UnityEngine;

public class AndroidPhotoTakerSetup : MonoBehaviour {
	static AndroidJavaClass setup = new AndroidJavaClass("com.QualeZa.UnityPlugin.PhotoTaker.Setup");
	public static void UploadUrl(string uploadUrl) {
		setup.SetStatic<string>("uploadUrl", uploadUrl);
	}
}
