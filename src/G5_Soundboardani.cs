/*
 * Loads a UI animation file in Awake, attaches the voice movie stopped in Start, and lets callers
 * play it or rewind it to frame 1.
 */
using UnityEngine;

public class G5_Soundboardani : LWFObject {
	
	LWF.Movie voiceani;
	// Use this for initialization
	void Awake () {
		LWFObject.SetLoader(null,null,null);	
		Load("FreeGames/UI_unity/UI_unity", "FreeGames/UI_unity/", string.Empty, 0f, 1f, 0,null);
	}
	void Start () {
		voiceani=lwf.rootMovie.AttachMovie("UI_voiceani","UI_voiceani",-1);	
		voiceani.Stop();
	}
	public void voiceplay(){
		voiceani.Play();
	}
	public void voicestop(){
		voiceani.GotoAndStop(1);
	}
    
}
