/*
 * On each release of Fire1, casts a ray from the pointer's world position along +z, up to 2000
 * units, and acts on what it hits. An answer board goes to G4_MainGame.Anstest with its
 * correctness and position. The sound board and red button play the question or hint through
 * G4_soundcontrol. The back button leaves the game.
 */
using UnityEngine;

public class G4_Btncontrol : MonoBehaviour {

	public G4_soundcontrol soundcon;

	private Ray ray;

	private RaycastHit hit = new RaycastHit();

	private Vector3 mousepos;

	private Vector3 cameramousepos;

	private Camera g_camera;

	void Start () {
		g_camera = Camera.main;
	}

	//点到木牌 => 传入 木牌位置 与 正误
	void Update () {
		mousepos = Input.mousePosition;
		cameramousepos = g_camera.ScreenToWorldPoint(new Vector3(mousepos.x,mousepos.y,-100f));
		if(Input.GetButtonUp("Fire1")){
			ray = new Ray(cameramousepos,Vector3.forward);
			if (Physics.Raycast(ray.origin, ray.direction, out hit,2000)){
				if(hit.collider.tag == "ans"){
					G4_ansboard temp = hit.collider.gameObject.GetComponent<G4_ansboard>();
					// The board's collider is turned off so it cannot be picked twice, and the
					// mask is opened before Anstest so the game decides when input opens again.
					hit.collider.enabled = false;
					gameObject.GetComponent<G4_MainGame>().openmask();
					gameObject.GetComponent<G4_MainGame>().Anstest(temp.rightorwrong,hit.collider.gameObject,hit.collider.transform.position.x,hit.collider.transform.position.y);
				}
				if(hit.collider.name == "soundboard"){
					soundcon.playques();
				}
				if(hit.collider.name == "soundred"){
					soundcon.playquestip();
				}
				if(hit.collider.name == "btnback"){
					// Fast-login players get the pretest box from G2_Btncontrol instead of
					// leaving.
					if (QuizSaveData.IsFastLogin == 1) {
						G2_Btncontrol.calloutpretestbox();
					} else {
						gameObject.GetComponent<G4_MainGame>().leavegame();
					}
				}
			}
		}
	}
}
