/*
 * Plays G3 audio: background music, the question sound and the hint sound each on their own
 * source, plus named effects looked up in AllClip for the UI, boss and per-monkey sources.
 * playques and playquestip act only while canplay is true, and each stops the other's source.
 * Update keeps the red and yellow hint buttons in step with the hint source, and stops the
 * sound-board animation once the question clip has finished.
 */
using UnityEngine;

public class G3_soundcontrol : MonoBehaviour {
	public AudioSource UIsoundsource,BOsoundsource;
	public AudioSource[] Monsoundsource;//每隻猴子一個
	public AudioClip[] AllClip;
	public AudioSource musicsource,quessource,questipsource;
	public bool canplay;
	public G3_Soundboardani SBcon;
	public AudioClip questip,quessound,bgmusic;
	public GameObject btnred,btnyellow;

	void Start () {
		musicsource.clip=bgmusic;
		// Volume is 0 when background music is switched off, else 0.5.
		musicsource.volume=BackgroundMusicController.IsOff ? 0f : 0.5f;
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
		if(questipsource.clip!=null) {
			btnred.SetActive(!questipsource.isPlaying);
			btnyellow.SetActive(questipsource.isPlaying);
		}
		// The clip names are compared, so the board is stopped only when the current question
		// sound has stopped playing.
		if(quessource.clip!=null && quessound!=null && quessource.clip.name==quessound.name && !quessource.isPlaying) {
			SBcon.voicestop();
		}
	}

	public void playUIsound(string clipname) {
		play(UIsoundsource,clipname);
	}

	public void playBOsound(string clipname) {
		play(BOsoundsource,clipname);
	}

	public void playMonkeysound(string clipname,int monkeyi) {
		// monkeyi must be a valid index into Monsoundsource.
		play(Monsoundsource[monkeyi],clipname);
	}

	void play(AudioSource source,string clipname) {
		// Linear search by name: the first match plays, and an unknown name plays nothing.
		foreach(AudioClip clip in AllClip) {
			if(clip.name==clipname) {
				source.clip=clip;
				source.Play();
				return;
			}
		}
	}
}
