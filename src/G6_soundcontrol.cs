/*
 * Owns the game's audio sources and keeps the instructions buttons in step with playback. Named
 * effects come from AllClip through a linear search by name. The question and instructions clips
 * are set from outside, and they only start while canplay is true. Update shows the yellow button
 * while the instructions clip plays and the red one otherwise, and it stops the sound board
 * animation once the question clip ends.
 */
using LWF;
using LWF.Internal;
using UnityEngine;

public class G6_soundcontrol : MonoBehaviour {
	
	public AudioSource TAsoundsource;
	public AudioSource UIsoundsource;
	public AudioSource Monsoundsource;
	public AudioClip[] AllClip;
	public AudioSource soundsource;
	public AudioSource musicsource;
	public AudioSource quessource;
	public AudioSource questipsource;
	
	public bool canplay = false;
	public G6_Soundboardani SBcon;
	public AudioClip questip;
	public AudioClip quessound;
	public AudioClip bgmusic;
	public GameObject btnred;
	public GameObject btnyellow;
	void Start () {
		musicsource.clip=bgmusic;
		
		// Music starts muted when the shared background music switch is off, and at half volume
		// otherwise.
		if (BackgroundMusicController.IsOff) {
			musicsource.volume=0;
		}else {
			musicsource.volume=0.5f;
		}
		
	}
	public void playques(){
		if (canplay) {
			quessource.clip=quessound;
			quessource.Play();
			SBcon.voiceplay();
			// Starting either prompt clip stops the other one, so the two never overlap.
			questipsource.Stop();
		}		
	}
	public void playquestip(){
		if (canplay) {
			questipsource.clip=questip;
			questipsource.Play();
			btnred.SetActive(false);
			btnyellow.SetActive(true);
			quessource.Stop();
			SBcon.voicestop();
		}
		
	}
	void Update () {
		if (questipsource.clip!=null) {
			if (questipsource.isPlaying) {
				btnred.SetActive(false);
				btnyellow.SetActive(true);
			} else {
				btnred.SetActive(true);
				btnyellow.SetActive(false);
			}
		}
		
		
		// The names are compared so that the board animation stops only when the question clip
		// itself has ended.
		if (quessource.clip!=null&&quessound!=null&&quessource.clip.name==quessound.name) {
			if (!quessource.isPlaying) {
				SBcon.voicestop();
			}
		}
		
	}
	public void playTAsound(string clipname){
		
		int index=Findclip(clipname);
			// Findclip returns AllClip.Length+2 for an unknown name, so this check skips playback
			// in that case.
			if (index<AllClip.Length+2) {
			TAsoundsource.clip=AllClip[index];
			TAsoundsource.Play();
		}
	}
	public void playMonkeysound(string clipname){
		
		int index=Findclip(clipname);
		if (index<AllClip.Length+2) {
			Monsoundsource.clip=AllClip[index];
			Monsoundsource.Play();
		}
	}
	public void playUIsound(string clipname){
		int index=Findclip(clipname);
		if (index<AllClip.Length+2) {
			UIsoundsource.clip=AllClip[index];
			UIsoundsource.Play();
		}
	}
	int Findclip(string clipname){
		
		for(int i=0;i<AllClip.Length;i++){
			if (AllClip[i].name==clipname) {
				return i;
			}
		}
		
		return AllClip.Length+2;
	}
}
