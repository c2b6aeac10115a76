/*
 * On each release of Fire1, casts a ray from the pointer's world position along +z and acts on the
 * hit. An answer goes to G6_MainGame.Anstest with its correctness. The sound board and red button
 * play the question or hint. The back button opens the pretest box for fast-login players, or goes
 * to Lobby.
 */
using UnityEngine;

public class G6_Btncontrol : MonoBehaviour {

	public G6_soundcontrol soundcon;

	private Ray ray;

	private RaycastHit hit = new RaycastHit();

	private Vector3 mousepos;

	private Vector3 cameramousepos;

	private Camera g_camera;

	void Start () {
		g_camera = Camera.main;
	}

	//点到答案 => 传入 答案 与 正误
	void Update () {
		mousepos = Input.mousePosition;
		cameramousepos = g_camera.ScreenToWorldPoint(new Vector3(mousepos.x,mousepos.y,-100f));
		if(Input.GetButtonUp("Fire1")){
			ray = new Ray(cameramousepos,Vector3.forward);
			if (Physics.Raycast(ray.origin, ray.direction, out hit,2000)){
				if(hit.collider.tag == "ans"){
					// The collider is disabled so the answer cannot be picked twice; the mask
					// holds input until G6_MainGame reopens it.
					hit.collider.enabled = false;
					gameObject.GetComponent<G6_MainGame>().openmask();
					gameObject.GetComponent<G6_MainGame>().Anstest(hit.collider.GetComponent<G6_ansboard>().rightorwrong,hit.collider.gameObject);
				}
				if(hit.collider.name == "soundboard"){
					soundcon.playques();
				}
				if(hit.collider.name == "soundred"){
					soundcon.playquestip();
				}
				if(hit.collider.name == "btnback"){
					if (QuizSaveData.IsFastLogin == 1) {
						G2_Btncontrol.calloutpretestbox();
					} else {
						Teleportation.Goto("Lobby");
					}
				}
			}
		}
	}
}
