/*
 * Moves a monkey along a three-point path in one second: from its current x, up over the midpoint,
 * and down to the target. When it lands, it tells G3_MainGame through monkeycount. stoptween runs
 * first so no earlier tween on the object keeps moving it.
 */
using UnityEngine;

public class G3_monjump : MonoBehaviour {
	public int monkeyi;

	//猴子跳到上方的位置(拋物線), 落地後報到
	public void setjumppath(float fromx,float tox,float toy) {
		stoptween();
		Vector3 from=new Vector3(fromx,transform.position.y,transform.position.z);
		// The apex sits 200 above the higher end, e.g. from y 100 to y 300 gives an apex at y 500.
		Vector3 top=new Vector3((fromx+tox)/2,Mathf.Max(from.y,toy)+200,from.z);
		iTween.MoveTo(gameObject,iTween.Hash("path",new Vector3[]{from,top,new Vector3(tox,toy,from.z)},"time",1,"easeType",iTween.EaseType.linear,"oncomplete","jumpend","oncompletetarget",gameObject));
	}

	public void stoptween() {
		foreach(iTween tween in GetComponents<iTween>()) {
			Destroy(tween);
		}
	}

	void jumpend() {
		G3_MainGame.Maingameobject.GetComponent<G3_MainGame>().monkeycount();
	}
}
