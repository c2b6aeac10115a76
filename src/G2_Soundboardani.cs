/*
 * Loads the UI_unity LWF in Awake and attaches its UI_voiceani movie, stopped, in Start; voiceplay
 * plays it and voicestop returns it to frame 0.
 */
using UnityEngine;
using LWF;

public class G2_Soundboardani : LWFObject {
	Movie voiceani;
	void Awake()
	{
		SetLoader(null, null, null);
		Load("FreeGames/UI_unity/UI_unity", "FreeGames/UI_unity/");
	}

	void Start () {
		voiceani=lwf.rootMovie.AttachMovie("UI_voiceani", "UI_voiceani");
		voiceani.Stop();
	}

	public void voiceplay(){
		voiceani.Play();
	}
	public void voicestop(){
		voiceani.GotoAndStop(0);
	}
}
