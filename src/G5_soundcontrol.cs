/*
 * Assigns the background clip, with volume 0 when background music is off, else 0.5.
 */
using UnityEngine;

public class G5_soundcontrol : MonoBehaviour {
	public AudioSource musicsource;
	public AudioClip bgmusic;

	void Start () {
		musicsource.clip=bgmusic;
		musicsource.volume=BackgroundMusicController.IsOff ? 0f : 0.5f;
	}
}
