/*
 * Shows the quiz success board. ChangeTitle sets the message, plays the star particles, and counts
 * the star number up from 0 over one second through iTween, which calls changestarnum by name on
 * each update. Update casts a ray from the click point and returns to the lobby when the collider
 * named gobackbtn is hit.
 */
using UnityEngine;

public class QuizSuccessBoard : MonoBehaviour {
	RaycastHit hit = new RaycastHit();
	Ray ray;
	Vector3 mousepos;
	Vector3 cameramousepos;
	Camera g_camera;
	public UILabel Contenttext;
    public TextMesh StarNum;
    public ParticleSystem StarPart;
	// Use this for initialization
	void Start () {
		g_camera = Camera.main;
	}

	public void ChangeTitle(string Content,int StarNum)
	{
		Contenttext.text = Content;
		StarPart.Play();
		iTween.ValueTo(this.gameObject, iTween.Hash("from",0,"to",StarNum,"time",1,"easetype",iTween.EaseType.linear,"onupdate","changestarnum","onupdateTarget",this.gameObject));
	}

	// Update is called once per frame
	void Update () {
		mousepos = Input.mousePosition;
		cameramousepos = g_camera.ScreenToWorldPoint(new Vector3(mousepos.x, mousepos.y, -100));
		if (Input.GetButtonUp("Fire1"))
		{	
			ray = new Ray(cameramousepos, Vector3.forward);
			if (Physics.Raycast(ray.origin, ray.direction, out hit, 2000))
			{
				if (hit.collider.name == "gobackbtn")
	            {
					Teleportation.Goto("Lobby");
	            }
			}
		}
	}

	private void changestarnum(float p)
	{
		StarNum.text = Mathf.FloorToInt(p).ToString();
    }
}
