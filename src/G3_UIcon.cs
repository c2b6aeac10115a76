/*
 * Tracks boss and player blood, taking 100 per hit, and shows each as a number and a bar up to 40
 * wide. Start places the bars near the screen edges.
 */
using UnityEngine;

public class G3_UIcon : MonoBehaviour {
	public TextMesh bossbloodtxt;
	public TextMesh playerbloodtxt;
	public exSprite playerpic;
	public exSprite bosspic;
	public float playerblood=600;
	public float bossblood=1500;
	
	public Transform leftone;
	public Transform rightone;
	
	private Vector3 screenwh;
	void Start () {
		screenwh = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,00));

		// The left bar sits 100 units in from the mirrored right edge and the right bar 400 in
		// from that edge, both at leftone's height.
		leftone.position=new Vector3(0 - screenwh.x + 100,leftone.position.y,leftone.position.z);
		rightone.position=new Vector3(screenwh.x - 400,leftone.position.y,leftone.position.z);
	}
	
	/// <summary>
	/// The boss starts at 1500, so 15 rock hits empty it; the bar width is truncated, so
	/// 1400/1500*40 = 37.3 gives 37.
	/// </summary>
	public void Bossminus(){
		if(bossblood>0f){
			bossblood=bossblood-100;
		}
		

		
		bossbloodtxt.text=bossblood.ToString();
		
		if(bossblood>0){
			bosspic.scale=new Vector2((int)(bossblood/1500*40),1f);
		}
		else{
			bosspic.scale=new Vector2(0,1f);
		}
	}
	
	
	/// <summary>
	/// The player starts at 600, so six hand attacks end it; this bar keeps fractions, so 500 gives
	/// 33.3.
	/// </summary>
	public void Playerminus(){
		if(playerblood>0f){
			playerblood=playerblood-100;
		}
	
		playerbloodtxt.text=playerblood.ToString();
		if(playerblood>0){
			playerpic.scale=new Vector2((playerblood/600*40),1f);
		}
		else{
			playerpic.scale=new Vector2(0,1f);
		}
	}
}
