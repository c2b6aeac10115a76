/*
 * Holds G4's audio sources. Starting the question sound stops the hint, and starting the hint
 * stops the question. The TA and UI effects are found by clip name in AllClip.
 */
using UnityEngine;

public class G4_soundcontrol : MonoBehaviour {
	public AudioSource TAsoundsource,UIsoundsource;
	public AudioClip[] AllClip;
	public AudioSource musicsource,quessource,questipsource;
	public AudioClip questip,quessound,bgmusic;

	void Start () {
		musicsource.clip=bgmusic;
		// Volume is 0 when background music is off, else 0.5.
		musicsource.volume=BackgroundMusicController.IsOff ? 0f : 0.5f;
	}

	public void playques() {
		quessource.clip=quessound;
		quessource.Play();
		questipsource.Stop();
	}

	public void playquestip() {
		questipsource.clip=questip;
		questipsource.Play();
		quessource.Stop();
	}

	public void playTAsound(string clipname) {
		play(TAsoundsource,clipname);
	}

	public void playUIsound(string clipname) {
		play(UIsoundsource,clipname);
	}

	void play(AudioSource source,string clipname) {
		// The first clip with the name plays; an unknown name plays nothing.
		foreach(AudioClip clip in AllClip) {
			if(clip.name==clipname) {
				source.clip=clip;
				source.Play();
				return;
			}
		}
	}
}
