/*
 * Holds the game's audio: background music at half volume unless switched off, the question and
 * tip voices, and effects chosen from AllClip by name. The tip and the question voice stop each
 * other, and both play only while canplay is true. Update keeps the red and yellow buttons in step
 * with the tip source and tells SBcon to stop once the question voice ends.
 */
using UnityEngine;

public class G2_soundcontrol : MonoBehaviour {
	public AudioSource TAsoundsource,UIsoundsource,Monsoundsource;
	public AudioClip[] AllClip;
	public AudioSource soundsource,musicsource,quessource,questipsource;
	public bool canplay;
	public G2_Soundboardani SBcon;

	public AudioClip questip,quessound,bgmusic;

	public GameObject btnred,btnyellow;

	void Start () {

		musicsource.clip=bgmusic;
		if (BackgroundMusicController.IsOff)
		{
			musicsource.volume=0f;
		}
		else
		{
			musicsource.volume=0.5f;
		}
	}
	
	public void playques() {
		if(canplay) {
			quessource.clip=quessound;
			quessource.Play();
			SBcon.voiceplay();
			questipsource.Stop();
		}
	}
	public void playquestip() {
		if(canplay) {
			questipsource.clip=questip;
			questipsource.Play();
			btnred.SetActive(false);
			btnyellow.SetActive(true);
			quessource.Stop();
			SBcon.voicestop();
		}
	}

	void Update() {
		// The yellow button shows while the tip plays and the red one otherwise.
		if(questipsource.clip!=null) {
			if(questipsource.isPlaying) {
				btnred.SetActive(false);
				btnyellow.SetActive(true);
			} else {
				btnred.SetActive(true);
				btnyellow.SetActive(false);  
			}
		}
		if(quessource.clip!=null && quessound!=null) {
			// SBcon is only stopped while quessource holds the question clip.
			if(quessource.clip.name==quessound.name) {
				if(quessource.isPlaying) {

				} else {
					SBcon.voicestop();
				}
			}
		}
	}

	public void playTAsound(string clipname) {
		// Findclip returns AllClip.Length+2 for an unknown name, which this check rejects, so
		// nothing plays.
		int searchclipint=Findclip(clipname);
		if(searchclipint < AllClip.Length+2) {
			TAsoundsource.clip=AllClip[searchclipint];

			TAsoundsource.Play();
		}
	}

	public void playMonkeysound(string clipname) {
		int searchclipint=Findclip(clipname);
		if(searchclipint < AllClip.Length+2) {
			Monsoundsource.clip=AllClip[searchclipint];
			
			Monsoundsource.Play();
		}
	}
	
	public void playUIsound(string clipname) {
		int searchclipint=Findclip(clipname);
		if(searchclipint < AllClip.Length+2) {
			UIsoundsource.clip=AllClip[searchclipint];
			
			UIsoundsource.Play();
		}
	}




	int Findclip(string clipname) {
		for(int i=0;i<AllClip.Length;i++) {
			if(AllClip[i].name==clipname) {
				return i;
			}
		}
		return AllClip.Length+2;
	}
	
}
