/*
 * When Fire1 is released, casts a ray forward from the pointer and acts on the collider it hits:
 * answer boards go to G3_MainGame.Anstest, the sound boards replay the question or tip, and the
 * back button goes to the lobby.
 */
using UnityEngine;

public class G3_Btncontrol : MonoBehaviour {
	public G3_soundcontrol soundcon;
	Ray ray;
	Vector3 mousepos;
	Vector3 cameramousepos;
	RaycastHit hit;
	Camera g_camera;

	void Start () {
		g_camera=Camera.main;
	}

	void Update () {
		mousepos=Input.mousePosition;
		cameramousepos=g_camera.ScreenToWorldPoint(new Vector3(mousepos.x,mousepos.y,-100));
		if(Input.GetButtonUp("Fire1")){
			ray=new Ray(cameramousepos,Vector3.forward);
			// Only hits within 2000 units count.
			if(Physics.Raycast(ray.origin, ray.direction, out hit,2000)){
				if(hit.collider.tag=="ans") {
					Debug.Log(hit.collider.name);
					G3_ansboard GPansboard=hit.collider.gameObject.GetComponent<G3_ansboard>();
					// Disabling the collider keeps the same board from being answered twice; a
					// wrong answer also calls openmask before Anstest.
					hit.collider.enabled=false;
					if(!GPansboard.rightorwrong) {
						base.gameObject.GetComponent<G3_MainGame>().openmask();
					}
					base.gameObject.GetComponent<G3_MainGame>().Anstest(GPansboard.rightorwrong,hit.collider.gameObject,hit.collider.transform.position.x); //丟東西到MainGame測試對錯
				} 


				if(hit.collider.name=="soundboard") {
					soundcon.playques();
				} 
				if(hit.collider.name=="soundred") {
					soundcon.playquestip();
				} 
				if(hit.collider.name=="btnback") {
					Teleportation.Goto("Lobby");
				}
			}
		}
	}
}
