/*
 * Shows a random feedback animation with a random word and a matching sound. Start builds a single
 * feedback object from FeedBackAni index 0 or 1, because integer Random.Range excludes its
 * maximum. It parks the object above the camera view and parents the word to it. PlayFeedBack
 * brings it on screen and plays all three parts.
 */
using LWF;
using LWF.Internal;
using UnityEngine;

public class GameFeedBack : MonoBehaviour {
	public GameObject[] FeedBackAni;
	public Transform Main_Camera;
	private GameObject TempFeedBack;
	public GameObject FeedBackWord;
	private GameObject TempWord;
	private Vector3 OriVec=new Vector3(0,1000,50);
	private Vector3 InScreenVec=new Vector3(0,0,50);
	private Vector3 WordVec=new Vector3(0,0,-100);
	public AudioClip[] AllSound;
	public AudioSource SoundSource;
	void Start () {
		TempFeedBack=(GameObject)Object.Instantiate(FeedBackAni[Mathf.FloorToInt(Random.Range(0,2))]);
		TempFeedBack.transform.parent=Main_Camera;
		TempFeedBack.transform.localPosition=OriVec;
		
		TempWord=(GameObject)Object.Instantiate(FeedBackWord);
		TempWord.transform.parent=TempFeedBack.transform;
		TempWord.transform.localPosition=WordVec;
	}
	
	public void PlayFeedBack () {
		TempFeedBack.transform.localPosition=InScreenVec;
		TempFeedBack.animation.Play();
		// Picks 1 to 7, so clip FeedBackWord0N pairs with AllSound[N-1] and AllSound needs seven
		// entries.
		int numword=Mathf.FloorToInt(Random.Range(1,8));
		TempWord.animation.Play("FeedBackWord0"+numword);
		SoundSource.clip=AllSound[numword-1];
		SoundSource.Play();
	}
}
