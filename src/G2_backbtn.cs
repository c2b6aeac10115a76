/*
 * Pins this object 45 units left of and 25 below the top-right screen corner in world space at
 * start.
 */
using UnityEngine;

public class G2_backbtn : MonoBehaviour {

	Vector3 screenwh;
	void Start () {
		screenwh=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0));
		transform.position=new Vector3(screenwh.x-45,screenwh.y-25,transform.position.z);
	}
	

}
