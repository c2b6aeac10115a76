/*
 * Plays labeled segments of Tarzan's movie clip and either loops or stops each one at its end
 * frame. PlayClip jumps to a label and records that segment's last frame, and Update checks every
 * frame whether playback has reached it.
 */
using UnityEngine;
using System.Collections.Generic;
using pumpkin.display;

public class G4_TAcontrol : MonoBehaviour {

	private MovieClip TAClip;
	private string NowMovieClip;
	private bool IsLoop;
	private int Clip_end;

	private static Dictionary<string,int> fc;


	// Update is called once per frame
	void Update () {
		// A label missing from the switch in PlayClip keeps the previous label's end frame.
		if( TAClip!=null && TAClip.isPlaying && TAClip.currentFrame == Clip_end)
		{
			if(IsLoop)
			{
			TAClip.gotoAndPlay(NowMovieClip);
			}
			else{
			TAClip.stop();
			}
		}
	}


	public void PlayClip(string Label,bool Loop)
	{
		if(TAClip == null)
		{
			// The clip is fetched lazily because G4_MainGame.SetAni adds this component at
			// runtime.
			TAClip = GetComponent<MovieClipBehaviour>().movieClip;
		}
		TAClip.gotoAndPlay(Label);
		NowMovieClip = Label;
		IsLoop = Loop;	 
		
		switch(Label){
		case "TA_idle1":
			Clip_end = 66;
			break;
		case "TA_YA":
			Clip_end = 257;
			break;
		case "TA_afraid":
			Clip_end = 261;
			break;
		case "TA_Fall":
			Clip_end = 291;
			break;
		case "TA_Punch":
			Clip_end = 309;
			break;
		case "TA_climb":
			Clip_end = 315;
			break;
		case "TA_newborn":
			Clip_end = 348;
			break;
		}
		
	}
}
