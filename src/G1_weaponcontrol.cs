/*
 * Shows one of four weapon objects, chosen by G1_MainGame.nowweapon modulo 4, and pops the whole
 * object in or out by scaling it with iTween while a circle pulses.
 */
using UnityEngine;

public class G1_weaponcontrol : MonoBehaviour {
	
	public GameObject[] weapon;
	
	public Transform circle;
	
	private Vector3 localv = new Vector3(0.5f,0.5f,1);
	// Use this for initialization
	void Start () {
		
		// Starts hidden at zero scale; weaponout jumps to half scale and springs to full size.
		transform.localScale = new Vector3(0,0,1);
		
		startpop();
		
		testweapon();
		
	}
	
	public void testweapon(){
		// For example nowweapon 6 shows weapon[2].
		int temp = G1_MainGame.nowweapon%4;
		for(int i=0;i<4;i++){
			if(i==temp){
				weapon[i].SetActive(true);
			}
			else{
				weapon[i].SetActive(false);
			}
		}
	}
	
	public void weaponout(){
		testweapon();
		transform.localScale = localv;
		iTween.ScaleTo(this.gameObject,iTween.Hash("x",1,"y",1,"time",0.5f,"easeType",iTween.EaseType.easeOutElastic));
	}
	
	public void weaponin(){
		iTween.ScaleTo(this.gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"easeType",iTween.EaseType.easeOutElastic));
	}
	
	private void startpop(){
		iTween.ScaleTo(circle.gameObject,iTween.Hash("x",0.95f,"y",0.95f,"time", 0.3f,"loopType",iTween.LoopType.pingPong,"easeType",iTween.EaseType.linear));
	}
}
