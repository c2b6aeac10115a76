/*
 * Shows up to three knowledge lines on a board loaded from Resources, popping them in one by one
 * and ending with a star burst. Show fills the labels from a JSON array, records the count and
 * calls setall. setall positions the lines for that count and starts the first scale tween. Each
 * tween's completion calls checknextscale with its index, which starts the next tween until the
 * count or three is reached; then gostar plays the star sound and particles. Update returns to the
 * lobby when a click ray hits the object named gobackbtn.
 */
using LWF;
using LWF.Internal;
using UnityEngine;
using LitJson;
public class KnowledgeBoard : MonoBehaviour {


	public int Knowledgenum=3;
	public UILabel[] Knowledgetxt;
	public ParticleSystem StarParticle;
	public GameObject[] KnowledgeOB;
	private Ray ray;
	private Vector3 mousepos;
	private Vector3 cameramousepos;
	Camera g_camera;
	
	RaycastHit hit = new RaycastHit();
	
	
	public AudioClip titlesound;
	public AudioClip starsound;
	public AudioSource allsoundsource;
	int nowstarnum=0;
	public static void Show(JsonData json){
		GameObject go = (GameObject)Instantiate(Resources.Load("NowledgeBoard"));
		KnowledgeBoard kb=go.GetComponent<KnowledgeBoard>();
		// Each JSON entry fills the label at the same index, so more entries than Knowledgetxt
		// holds throws.
		for(int i=0;i<json.Count;i++){
			kb.Knowledgetxt[i].text=json[i].ToString();
		}
		kb.Knowledgenum=json.Count;
		
		kb.setall();
	}
	void Start () {

		g_camera = Camera.main;
	}
	
	void Update () {
		mousepos=Input.mousePosition;
		// The screen point is converted at depth -100, then cast forward for up to 2000 units.
		cameramousepos=g_camera.ScreenToWorldPoint(new Vector3(mousepos.x,mousepos.y,-100));
		if(Input.GetButtonUp("Fire1")){
			ray = new Ray(cameramousepos,Vector3.forward);
			
			if(Physics.Raycast(ray.origin,ray.direction,out hit ,2000)){
				
				if(hit.collider.name=="gobackbtn")
					Teleportation.Goto("Lobby");		
			}
			
		}
	}
	
	public void setall(){
		// Any count other than 1 or 2, zero included, uses the three-line layout.
		if(Knowledgenum==1){
			KnowledgeOB[0].transform.localPosition=new Vector3(0,10,0);
		}else if(Knowledgenum==2){
			KnowledgeOB[0].transform.localPosition=new Vector3(0,35,0);						
			KnowledgeOB[1].transform.localPosition=new Vector3(0,-20,0);			
		}else{
			KnowledgeOB[0].transform.localPosition=new Vector3(0,55,0);						
			KnowledgeOB[1].transform.localPosition=new Vector3(0,10,0);
			KnowledgeOB[2].transform.localPosition=new Vector3(0,-35,0);
		}
		Knowledgetxt[0].text="＜"+Knowledgetxt[0].text+"＞";
		Debug.Log("Knowledgetxt[0].text"+Knowledgetxt[0].text);
		allsoundsource.clip=titlesound;
		allsoundsource.Play();
		iTween.ScaleTo(KnowledgeOB[0],iTween.Hash("x",1,"y",1,"time",1,"easetype", iTween.EaseType.easeOutElastic,"oncomplete","checknextscale","oncompletetarget",gameObject,"oncompleteParams",0));
	}
	void checknextscale(int nownum){

		if(nownum+1<Knowledgenum){
			if(nownum+1<3){
			// This replays the current clip, which is still the titlesound set in setall.
			allsoundsource.Play();
			Knowledgetxt[nownum+1].text="＜"+Knowledgetxt[nownum+1].text+"＞";
			Debug.Log("+++++++++++++++++++++++++"+(nownum+1));
			Debug.Log("+++++++++++++++++++++++++"+Knowledgetxt[nownum+1].text);
			iTween.ScaleTo(KnowledgeOB[nownum+1],iTween.Hash("x",1,"y",1,"time",1,"easetype", iTween.EaseType.easeOutElastic,"oncomplete","checknextscale","oncompletetarget",gameObject,"oncompleteParams",nownum+1));
			}else{
				gostar();
			}
		}else{
			gostar();
		}		
	}
	void gostar(){
		allsoundsource.clip=starsound;
		allsoundsource.Play();
		StarParticle.Play();
	}
}
