// The game's music and sounds, AudioClips from Resources/Sound played on the persistent singleton's
// AudioSources: one for the music (muted while BackgroundMusicController says off), one for sounds and
// one for the welcome voices.
using CasualLib;
using UnityEngine;

public class MusicResource : Singleton<MusicResource>
{
	private AudioSource music;

	private AudioSource sound;

	private AudioSource voice;

	private int wellcomeLevel;

	protected override void OnAwake()
	{
		music = gameObject.AddComponent<AudioSource>();
		music.loop = true;
		sound = gameObject.AddComponent<AudioSource>();
		voice = gameObject.AddComponent<AudioSource>();
	}

	void Update()
	{
		music.mute = BackgroundMusicController.IsLobbyOff;
	}

	static AudioClip Load(string name)
	{
		return Resources.Load("Sound/" + name, typeof(AudioClip)) as AudioClip;
	}

	public static void PlayBackgroundMusic()
	{
		var music = instance.music;
		music.mute = BackgroundMusicController.IsLobbyOff;
		if (music.clip == null) {
			music.clip = Load("BackgroundMusic");
		}
		if (!music.isPlaying) {
			music.Play();
		}
	}

	public static void PlayClickSound()
	{
		instance.sound.PlayOneShot(Load("Click"));
	}

	public static void PlayLevelEarthWaitSound()
	{
		instance.sound.PlayOneShot(Load("LevelEarthWait"));
	}

	public static void PlayLevelEarthStampSound()
	{
		instance.sound.PlayOneShot(Load("LevelEarthStamp"));
	}

	public static void PlayLevelEarthWellcomeSound(int level)
	{
		instance.wellcomeLevel = level;
		instance.voice.clip = Load("LevelEarthWellcome" + level);
		instance.voice.Play();
	}

	public static void StopLevelEarthWellcomeSound(int level)
	{
		if (instance.wellcomeLevel == level) {
			instance.voice.Stop();
		}
	}
}
