/*
 * Plays an idle animation on one of five UI sprites, over and over. Start stores each sprite's
 * resting local position, hides all five, and starts a tween on this object that acts as a timer.
 * The timer runs 3 or 4 seconds, because integer Random.Range leaves out its maximum, and then
 * calls GoAni. GoAni picks a random sprite and TweenAni shows it and raises it. anistart then
 * attaches a sprite animation that does not loop. Update waits for that animation to end, and
 * closeallani lowers every sprite and schedules the next GoAni.
 */
using System;
using UnityEngine;

public class UIAniControl : MonoBehaviour 
{	
	public static int NowFocus = 0;
	public GameObject[] UISprite;
	
	private Vector3[] PosInit = new Vector3[5];
	private bool AniPlaying = false;
	private int PlayCount = 0;
	
	/// <summary>
	/// Index of the sprite whose animation Update polls. The value 100 is never used as an index,
	/// because AniPlaying stays false until anistart replaces it.
	/// </summary>
	private int NowAni = 100;
	
	// Use this for initialization
	void Start () 
	{
		for (int i = 0; i < 5; i++)
		{
			PosInit[i] = UISprite[i].transform.localPosition;
			UISprite[i].SetActive(false);
		}
		
		iTween.RotateTo(gameObject, iTween.Hash( "delay", UnityEngine.Random.Range(3, 5), "oncomplete", "GoAni", "oncompeteTarget", gameObject ));
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (AniPlaying == true && UISprite[NowAni].GetComponent<UISpriteAnimation>().isPlaying == false)
		{
			AniPlaying = false;
			closeallani();
		}
	}
	
	void GoAni()
	{		
		int i = UnityEngine.Random.Range(0, 5);
		TweenAni(i);
	}
	
	void TweenAni(int i)
	{	
		UISprite[i].gameObject.SetActive(true);
		UISprite[i].transform.localPosition = PosInit[i];
		// Raises the sprite 47 units above its resting y over half a second, then passes its index
		// to anistart.
		iTween.MoveTo(UISprite[i].gameObject, iTween.Hash("y", PosInit[i].y + 47f, "time", 0.5f,"islocal", true,
											 "oncomplete", "anistart", "oncompletetarget", gameObject, "oncompleteparams", i));
	}
	
	void anistart(int AniNum)
	{
		UISprite[AniNum].AddComponent("UISpriteAnimation");
		UISpriteAnimation UISAni = UISprite[AniNum].GetComponent<UISpriteAnimation>();
		
		if (UISprite[AniNum].name == "Ani_Bear1") {
			UISAni.namePrefix = "SC";				
		} else if (UISprite[AniNum].name == "Ani_Bear2") {
			UISAni.namePrefix = "SD";
		} else if (UISprite[AniNum].name == "Ani_Bear3") {
			UISAni.namePrefix = "SE";
		} else if (UISprite[AniNum].name == "Ani_Rabbit1") {
			UISAni.namePrefix = "SA";
		} else {
			UISAni.namePrefix = "SB";
		}
		
		UISAni.framesPerSecond = 8;
		UISAni.loop = false;
		AniPlaying = true;
		
		NowAni = AniNum;
	}
	
	void anistop(int AniNum)
	{
		// closeallani calls this for every sprite, but only a sprite that carries the animation
		// component loses it and is hidden, so the calls for the other sprites do nothing.
		if ( UISprite[AniNum].GetComponent<UISpriteAnimation>() != null )
		{
			Destroy(UISprite[AniNum].GetComponent<UISpriteAnimation>());
			UISprite[AniNum].SetActive(false);
		}
	}
	
	void closeallani()
	{
		AniPlaying = false;
		for (int i = 0; i < 5; i++)
		{
			iTween.MoveTo(UISprite[i].gameObject, iTween.Hash("y", PosInit[i].y, "time", 0.5f,"islocal", true,
													 "oncomplete", "anistop", "oncompletetarget", gameObject, "oncompleteparams", i));
		}
		iTween.RotateTo(gameObject, iTween.Hash( "delay", UnityEngine.Random.Range(3, 5), "oncomplete", "GoAni", "oncompeteTarget", gameObject ));
	}

}
