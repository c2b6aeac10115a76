/*
 * Builds a row of star slots at the screen's top edge: nine for fast login sessions and six
 * otherwise. Each slot is copied from starori and placed 55 units apart. playstar scales the given
 * slot's star up with an elastic ease.
 */
using UnityEngine;

public class ScoreBoardSet : MonoBehaviour {

	Vector3 screenwh;	
	
	public GameObject[] StarArray;
	public GameObject starori;
	void Start () {
		
		screenwh=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0));
		transform.position=new Vector3(0-screenwh.x,screenwh.y-15,transform.position.z);
		
		if(QuizSaveData.IsFastLogin==1){
		setboard(9);
		}else{
		
		setboard(6);
		}
	}
	public void setboard(int num){
		StarArray=new GameObject[num];
		for(int i=0;i<num;i++){
			StarArray[i]=(GameObject)Instantiate(starori);
			StarArray[i].transform.parent=transform;
			// Slot i sits at x 30+55i, so slot 5 is at x 305.
			StarArray[i].transform.localPosition=new Vector3(30+55*i,-15,-5);
		}
		
	}
	public void playstar(int nowstar){
		
	   iTween.ScaleTo(StarArray[nowstar].GetComponent<ScoreBoardStar>().Star,iTween.Hash("x",1,"y",1,"time",1,"easeType",iTween.EaseType.easeOutElastic));
	}
	
}
