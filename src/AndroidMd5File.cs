/*
 * Checks for or deletes a named file through an Android Java helper object built from that name.
 */
using UnityEngine;

public class AndroidMd5File {
	public static bool Exists(string name){
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaObject md5 = new AndroidJavaObject("com.QualeZa.UnityPlugin.Common.Md5File", name);
			return md5.Call<bool> ("exists");
		} else {
			// Off Android no Java call is made and the file is reported missing.
			return false;
		}
	}
	
	public static void Delete(string name){
		AndroidJavaObject md5 = new AndroidJavaObject("com.QualeZa.UnityPlugin.Common.Md5File", name);
		md5.Call<bool> ("delete");
	}
}
