/*
 * Owns the audio sources for this game's music, effects, question sound and question tip. Named
 * effects are looked up in AllClip by clip name. The question and tip players stop each other, and
 * Update keeps the red and yellow buttons and the sound board animation matched to what is
 * playing.
 */
using UnityEngine;

public class G1_soundcontrol : MonoBehaviour {
	
	public AudioSource UIsoundsource;
	public AudioSource TAsoundsource;
	
	public AudioSource Monsoundsource;
	
	public AudioSource musicsource;
	
	public AudioSource quessource;
	
	public AudioSource questipsource;
	
	public G1_Soundboardani SBcon;
	
	public AudioClip G1bgmusic;
	
	
	public AudioClip[] AllClip;
	
	public AudioClip questip;
	
	public AudioClip quessound;
	
	public GameObject btnred;
	public GameObject btnyellow;
	
	
	
	/// <summary>
	/// When false, playques and playquestip do nothing.
	/// </summary>
	public bool canplay = true;
	// Use this for initialization
	void Start () {
		
		 if(BackgroundMusicController.IsOff) {
            musicsource.volume = 0f;
        }
		else{
			musicsource.volume = 0.5f;
		}
		
	}

	public void playques(){
		if(canplay){  
			quessource.clip = quessound;
			quessource.Play();
			SBcon.voiceplay();
			questipsource.Stop();
		}
	}
	
	public void playquestip(){
		if(canplay){ 
			questipsource.clip = questip;
			questipsource.Play();
			btnred.SetActive(false);
			btnyellow.SetActive(true);
			quessource.Stop();
			
			SBcon.voicestop();
		}

		
	}
	
	void Update () {
		
		// Once a tip clip is set, yellow shows while it plays and red otherwise.
		if(questipsource.clip != null){
			if(questipsource.isPlaying){
				btnred.SetActive(false);
				btnyellow.SetActive(true);
			}
			else{
				btnred.SetActive(true);
				btnyellow.SetActive(false);
			}
		}
		
		
		if(quessource.clip !=null && quessound!=null){
			if(quessource.clip.name !=quessound.name){
			
			}
			else{
				// The sound board animation is stopped once the question clip has ended.
				if (!quessource.isPlaying){
					SBcon.voicestop();
				}
			}
		}
		
	}

	
	public void playTAsound(string  clipname){
		int index = Findclip(clipname);
		
		if(index<AllClip.Length+2){
			TAsoundsource.clip = AllClip[index];
			TAsoundsource.Play();
		}
	}
	
	public void playMonkeysound(string  clipname){
		
		int index = Findclip(clipname);
		
		if(index<AllClip.Length+2){
			Monsoundsource.clip = AllClip[index];			
			Monsoundsource.Play();
		}
	}
	
	public void playUIsound(string clipname){
			

		int index = Findclip(clipname);

		if(index<AllClip.Length+2){
			UIsoundsource.clip = AllClip[index];
			UIsoundsource.Play();
		}
	}
	
	private int Findclip(string clipname){
		for(int i=0;i<AllClip.Length;i++){
			if(AllClip[i].name ==clipname){
				return i;
			}
		}
		// Length+2 marks a name that was not found; callers check index < Length+2 and play
		// nothing for it.
		return AllClip.Length+2;
	}
	
	
}
