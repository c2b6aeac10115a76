/*
 * Plays a light-ball animation for one of three balls. The chosen ball is reset to its starting
 * position and full scale, then flown along its matching path while shrinking to nothing. On
 * arrival G1_MainGame.lightballover is called. Start records the three starting positions, so it
 * must run before movelight.
 */
using UnityEngine;

public class G1_lightball : MonoBehaviour {
	
	public GameObject[] lightballs;
	public Transform[] path1;
	public Transform[] path2;
	public Transform[] path3;
	
	private Vector3[] lightballpos = new Vector3[3];
	
	private Vector3 initscale = new Vector3(1,1,1);
	
	void Start(){
		
		for(int i=0;i<3;i++){
			lightballpos[i] = lightballs[i].transform.position;
		}
		
	}
	/// <summary>
	/// Any value other than 0 or 1 plays the third ball along path3.
	/// </summary>
	public void movelight(int i){
		if(i==0){
			lightballs[0].SetActive(true);
			
			lightballs[0].transform.localScale = initscale;
			
			lightballs[0].transform.position = lightballpos[0];
			
			// Both tweens last one second, but only the move tween names callmain as its
			// completion callback, sent to this object, so the main game hears once per ball.
			iTween.MoveTo(lightballs[0],iTween.Hash("path",path1,"time",1,"easeType",iTween.EaseType.easeOutQuad,"oncomplete","callmain","oncompletetarget",this.gameObject));
			iTween.ScaleTo(lightballs[0],iTween.Hash("x",0,"y",0,"time",1,"easeType",iTween.EaseType.easeInBack));

		}
		else if(i==1){
			lightballs[1].SetActive(true);
			
			lightballs[1].transform.localScale = initscale;
			
			lightballs[1].transform.position = lightballpos[1];
			
			iTween.MoveTo(lightballs[1],iTween.Hash("path",path2,"time",1,"easeType",iTween.EaseType.easeOutQuad,"oncomplete","callmain","oncompletetarget",this.gameObject));
			iTween.ScaleTo(lightballs[1],iTween.Hash("x",0,"y",0,"time",1,"easeType",iTween.EaseType.easeInBack));
		}
		else{
			lightballs[2].SetActive(true);
			
			lightballs[2].transform.localScale = initscale;
			
			lightballs[2].transform.position = lightballpos[2];
			
			iTween.MoveTo(lightballs[2],iTween.Hash("path",path3,"time",1,"easeType",iTween.EaseType.easeOutQuad,"oncomplete","callmain","oncompletetarget",this.gameObject));
			iTween.ScaleTo(lightballs[2],iTween.Hash("x",0,"y",0,"time",1,"easeType",iTween.EaseType.easeInBack));
		}
	}
	
	private void callmain(){
		G1_MainGame.Maingameobject.GetComponent<G1_MainGame>().lightballover();
	}
}
