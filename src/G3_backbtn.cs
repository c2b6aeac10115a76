/*
 * Places the object near the top-right screen corner, 45 units left of the edge and 30 down.
 */
using UnityEngine;

public class G3_backbtn : MonoBehaviour {
	private Vector3 screenwh;
	void Start () {
		screenwh = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0));

		transform.position=new Vector3(screenwh.x - 180 / 4.0f, screenwh.y - 120 / 4.0f, transform.position.z);
	}
}
