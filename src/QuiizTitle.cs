/*
 * Slides the title in with an elastic ease after 0.7 s, holds it for one second, slides it out to
 * x 2000 and then destroys this object.
 */
using UnityEngine;

public class QuiizTitle : MonoBehaviour {
	public GameObject Title;
	void Start () {		
		iTween.MoveTo (Title, iTween.Hash ("delay", 0.7f, "x", 0, "time", 1.5f, "easeType", iTween.EaseType.easeOutElastic,"onComplete","goout","oncompleteTarget",gameObject));
	}
	
	void goout(){
		iTween.MoveTo (Title, iTween.Hash ("delay", 1, "x", 2000, "time", 1f, "easeType", iTween.EaseType.easeInOutBack,"onComplete","goend","oncompleteTarget",gameObject));
	}
	void goend(){
		Destroy(gameObject);
	}
}
