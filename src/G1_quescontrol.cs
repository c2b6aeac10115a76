/*
 * Shows the current question. setquesblocktexture fills picture blocks, sound clips or text from
 * G1_MainGame's question data, using the assets G1_loadassetbundle put in mResources, so loading
 * must finish first. The other methods place the question blocks off screen, spin them in and
 * slide them down out of view with iTween.
 */
using UnityEngine;

public class G1_quescontrol : MonoBehaviour {

	public Transform[]  quespic;
	public Renderer[]  quesren;
	public UILabel questip;
	public G1_loadassetbundle Assetresource;
	
	public G1_soundcontrol Soundcon;
	
	public GameObject voiceblock;
	public UILabel questxt;

	// Use this for initialization
	void Start () {
	}
	
	public void setquesblocktexture(){
		if(G1_MainGame.qtype=="P"){
			questxt.text = string.Empty;
			for(int i=0;i<G1_MainGame.quesarray.Count;i++){
			
				string isn = (string)G1_MainGame.quesarray[i];
			
				int x = isn.IndexOf(".jpg");
			
			// Each picture's key is its name before ".jpg", matching how the loader stored it;
			// quesren needs at least as many entries as quesarray.
			quesren[i].material. SetTexture (0,  Assetresource.mResources[isn.Substring(0,x)] as Texture2D);	
			}
		}
		else if(G1_MainGame.qtype=="S"){
			questxt.text = string.Empty;
			string isn = (string)G1_MainGame.quesarray[0];
			int x = isn.IndexOf(".mp3");
			Debug.Log(isn.Substring(0,x)+"...............................");
			
			
			Soundcon.quessound =  Assetresource.mResources[isn.Substring(0,x)] as AudioClip;
		}
		else{
			questxt.text  = (string)G1_MainGame.quesarray[0];
		}
		string tempqtip = G1_MainGame.questipsound;
		int y = tempqtip.IndexOf(".mp3");
		
		// A tip sound name without ".mp3" leaves the tip clip null instead of looking it up.
		Soundcon.questip = y < 0 ? null : Assetresource.mResources[tempqtip.Substring(0,y)] as AudioClip;
		
		questip.text = "题目说明:" + G1_MainGame.questip;
		

	}
	
	
	
	public void quesblockin(int i){
		iTween.MoveTo(quespic[i].gameObject,iTween.Hash("x",quespic[i].position.x+1500,"time",1,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(quespic[i].gameObject,iTween.Hash("z",-1800,"time",1,"easeType",iTween.EaseType.linear,"oncomplete","quesinover","oncompletetarget",this.gameObject));

	}
	public void quesblockallout(){
		
		for(int temp= G1_MainGame.quesarray.Count,i=0;i<temp;i++){
			iTween.MoveTo(quespic[i].gameObject,iTween.Hash("y",-600,"time",1,"easeType",iTween.EaseType.linear));
		}
		iTween.MoveTo(voiceblock,iTween.Hash("y",-600,"time",1,"easeType",iTween.EaseType.linear));
	}
	
	public void setquestip(int i){
		
	}
	
	public void setquesinit(){
		
		for(int temp= G1_MainGame.quesarray.Count,i=0;i<temp;i++){
			// Blocks sit 126 units apart, centred on x 0 and shifted 1500 left. With two blocks x
			// is -1563 and -1437, and quesblockin's +1500 brings them to -63 and 63.
			quespic[i].position = new Vector3(0-((temp-1)*(55+8))+i*(55+55+8*2)-1500,-325,quespic[i].position.z);
		}
		voiceblock.transform.position = new Vector3(-1500,-325,voiceblock.transform.position.z);
	}
	
	public void voiceblockin(){
		iTween.MoveTo(voiceblock,iTween.Hash("x",0,"time",1,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(voiceblock,iTween.Hash("z",-1800,"time",1,"easeType",iTween.EaseType.linear,"oncomplete","quesinover","oncompletetarget",this.gameObject));
	}
	
	private void quesinover(){
		
		Soundcon.UIsoundsource.Stop();
	}
}
