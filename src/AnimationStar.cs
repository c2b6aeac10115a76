/*
 * Plays a reward effect: AddStarAni spawns up to ten stars or coins, each tweened along
 * waypointArray toward the anchor marker with a staggered delay, growing and then shrinking.
 * DestroyStar counts arrivals and destroys the whole effect once all have landed; for coins, the
 * gift particle system ending also destroys it, and OnFinish fires on destruction.
 */
using UnityEngine;
using System.Collections;

public class AnimationStar : MonoBehaviour {
	
	public GameObject StarOB;
	public GameObject CoinOB;
	public GameObject GiftSFX;
	public Transform[] waypointArray;
	
	private Transform StarAnchor;
	private Vector3 OriVec = new Vector3(0,0,-100);
	private int allnum;
	private int nownum;
	private bool TestGiftAlive;
	private float OutTime;
	
	public event System.Action OnFinish;
	
	void Update()
	{
		if(TestGiftAlive == true && GiftSFX.particleSystem.IsAlive() == false)
		{
			Destroy(gameObject);
		}
	}

	void OnDestroy()
	{
		if(OnFinish != null)
			OnFinish();
	}
	
	public void AddStarAni(int StarNum, bool TrueStarFalseCoin) {
		StarAnchor = FindObjectOfType<AnimationStarAnchor>().transform;
		// The third waypoint is the path's end, set from the anchor's local position and then
		// offset per reward kind below.
		waypointArray[2].localPosition = StarAnchor.localPosition;
		// At most ten items are spawned; allnum must equal the spawn count so that DestroyStar's
		// count reaches it.
		if(StarNum > 10 )
			StarNum = 10;
		allnum = StarNum;
		
		if (TrueStarFalseCoin == true) {
			waypointArray[2].localPosition = new Vector3(waypointArray[2].localPosition.x - 288, waypointArray[2].localPosition.y - 40, 0);
			OutTime = 0;
			StartCoroutine(GoStar(StarNum,TrueStarFalseCoin));
		}
		else {
			waypointArray[2].localPosition = new Vector3(waypointArray[2].localPosition.x - 393, waypointArray[2].localPosition.y - 40, 0);
			// Coins start after 1.5 seconds, while the gift particles play from the start.
			OutTime = 1.5f;
			StartCoroutine(GoStar(StarNum,TrueStarFalseCoin));
		}
		if(TrueStarFalseCoin == false)
		{
			GiftSFX.particleSystem.Play();
			TestGiftAlive = true;
		}
	}
	
	IEnumerator GoStar(int StarNum, bool TrueStarFalseCoin) {
		yield return new WaitForSeconds(OutTime);
		for (int a = 0; a < StarNum; a++){
			GameObject StarTemp;
			if(TrueStarFalseCoin == true) {
				StarTemp = Instantiate(StarOB) as GameObject;
			}
			else {
				StarTemp = Instantiate(CoinOB) as GameObject;
			}
			StarTemp.transform.parent = this.transform;
			StarTemp.transform.localPosition = OriVec;
			StarTemp.particleSystem.Play();
			FlyUp(StarTemp, a);
		}
		// With no stars nothing lands; coins wait for the gift to end.
		if(StarNum == 0 && TrueStarFalseCoin == true)
			Destroy(gameObject);
	}
		
	void FlyUp (GameObject OB, int Delaytime) {
		// Each item starts 0.1 s after the previous one, so item 3 begins at 0.3 s; the scale-up
		// completes after 0.5 s and calls Backtozero.
		iTween.ScaleTo(OB, iTween.Hash("x", 50, "y", 50, "time", 0.5f, "delay", 0.1f * Delaytime,"oncomplete","Backtozero","oncompleteTarget",gameObject,"oncompleteparams", OB));
		iTween.MoveTo(OB, iTween.Hash("path" , waypointArray, "time" , 1, "delay", 0.1f * Delaytime, "easeType" , iTween.EaseType.easeInOutQuad,"oncomplete","DestroyStar","oncompleteTarget",gameObject,"oncompleteparams", OB));
		iTween.RotateBy(OB, iTween.Hash("z", -40, "time" , 1, "delay", 0.1f * Delaytime));
	}
	
	void Backtozero(GameObject OB) {
		iTween.ScaleTo(OB, iTween.Hash("x", 0, "y", 0, "time" , 0.5f,  "easeType" , iTween.EaseType.easeInQuad));
	}
	
	void DestroyStar(GameObject OB)
	{
		nownum++;
		Destroy(OB);
		if(nownum == allnum)
			Destroy(gameObject);
	}
}
