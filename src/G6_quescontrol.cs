/*
 * Fills and animates the question area of a quiz round from the static state in G6_MainGame.
 * setquesblocktexture picks content by G6_MainGame.qtype: "P" puts picture textures on the blocks,
 * "S" hands a question clip to the sound controller, and any other type shows text. Assets come
 * from the bundle's mResources, keyed by file name without extension. The bar's slide-in callback
 * starts the main game animation and the instructions audio, and for sound questions it chains the
 * question audio after that. setquesinit has to run before the block tweens, because they move
 * each block 1500 units from the position it sets.
 */
using LWF;
using LWF.Internal;
using UnityEngine;

public class G6_quescontrol : MonoBehaviour {
	
	public Transform[] quespic;
	public Renderer[] quesren;
	public UILabel questip;
	public UILabel questxt;
	public GameObject quesbar;
	public GameObject voiceblock;
	public G6_soundcontrol Soundcon;
	public G6_loadassetbundle Assetresource;
	
	public void setquesblocktexture () {
		Debug.Log("++++++++++++++++"+G6_MainGame.qtype);
		if (G6_MainGame.qtype == "P") {
			questxt.text=string.Empty;
			
			for (int i=0; i<G6_MainGame.quesarray.Count; i++) {
				string QUESNAME =(string)G6_MainGame.quesarray[i];
				Debug.Log(QUESNAME);
				// The texture key is the name up to ".jpg"; a name without it gives -1, and
				// Substring then throws.
				int dotNetIndex = QUESNAME.IndexOf(".jpg");  // .Net string index  
				Debug.Log(dotNetIndex);
				// Block i gets picture i, so quesren must have at least as many entries as
				// quesarray.
				quesren[i].material.SetTexture(0,Assetresource.mResources[QUESNAME.Substring(0, dotNetIndex)] as Texture2D);
			}
		} else if (G6_MainGame.qtype=="S") {
			questxt.text=string.Empty;
			string QUESNAME =(string)G6_MainGame.quesarray[0];
			int dotNetIndex = QUESNAME.IndexOf(".mp3");
			Debug.Log(QUESNAME.Substring(0, dotNetIndex)+"...............................");
			Soundcon.quessound=Assetresource.mResources[QUESNAME.Substring(0, dotNetIndex)] as AudioClip;
		} else {
			questxt.gameObject.SetActive(true);
			questxt.text=(string)G6_MainGame.quesarray[0];
		}
		
		string QUESIP =G6_MainGame.questipsound;
		int dotNetIndex1 = QUESIP.IndexOf(".mp3");
		
		// The instructions clip is looked up only when ".mp3" occurs after the first character;
		// otherwise Soundcon.questip keeps its earlier value.
		if (dotNetIndex1>0) {
			Soundcon.questip=Assetresource.mResources[QUESIP.Substring(0, dotNetIndex1)] as AudioClip;
		}
		
		
		questip.text="题目说明:"+G6_MainGame.questip;
		
	}
	public void quesbarin(){
		iTween.MoveTo(quesbar, iTween.Hash("y", -295, "time", 1, "easeType", iTween.EaseType.linear,"oncomplete", "barinover","oncompletetarget",gameObject));
	}
	public void quesbarout(){
		iTween.MoveTo(quesbar, iTween.Hash("y", -600, "time", 1, "easeType", iTween.EaseType.linear));
	}
	void barinover(){

		G6_MainGame.Maingameobject.GetComponent<G6_MainGame>().AniStart();
		Soundcon.canplay=true;
		Soundcon.playquestip();
		if (G6_MainGame.qtype=="S") {
			Soundcon.canplay=false;
			// This rotate tween only serves as a timer: it waits the length of the instructions
			// clip (zero if there is none) and then calls playques. canplay stays false meanwhile,
			// so playques and playquestip are blocked until then.
			iTween.RotateTo(gameObject, iTween.Hash("time",Soundcon.questip==null ? 0f : Soundcon.questip.length,"oncomplete", "playques","oncompletetarget",gameObject));
		} 
	}
	void playques(){
		Soundcon.canplay=true;
		Soundcon.playques();
	}
	public void quesblockin(int i){
		iTween.MoveTo(quespic[i].gameObject, iTween.Hash("x", quespic[i].position.x+1500,  "time", 1, "easeType", iTween.EaseType.linear));
		iTween.RotateTo(quespic[i].gameObject, iTween.Hash("z", -1800,  "time", 1, "easeType", iTween.EaseType.linear));
	}
	public void quesblockallin(){
		
		Soundcon.playUIsound("SFX_Qin");
		int questotalnum = G6_MainGame.quesarray.Count; 
		// An empty rotate tween on this object acts as a one-second timer that stops the entry
		// sound through inover.
		iTween.RotateTo(gameObject, iTween.Hash("time",1,"oncomplete","inover","oncompletetarget",gameObject));
		for (int i=0; i<questotalnum; i++) {
			iTween.MoveTo(quespic[i].gameObject, iTween.Hash("x", quespic[i].position.x+1500, "time", 1, "easeType", iTween.EaseType.linear));
			iTween.RotateTo(quespic[i].gameObject, iTween.Hash("z", -1800,  "time", 1, "easeType", iTween.EaseType.linear));
		}
	}
	void inover(){
		Soundcon.UIsoundsource.Stop();
	}
	public void quesblockallout(){
		int total = G6_MainGame.quesarray.Count;
		for(int u =0;u<total;u++){
			iTween.MoveTo(quespic[u].gameObject, iTween.Hash("y", -600, "time", 1, "easeType", iTween.EaseType.linear));
		}
		iTween.MoveTo(voiceblock, iTween.Hash("y", -600, "time", 1, "easeType", iTween.EaseType.linear));

	}
	
	public void setquesinit(){
		int total = G6_MainGame.quesarray.Count;
		
		for(int i =0;i<total;i++){
			// Blocks sit 126 apart and are centred by an offset of 63*(total-1). With 3 blocks
			// they end at x = -126, 0 and 126, and each starts 1500 further left, off screen,
			// ready for the +1500 slide-in.
			quespic[i].position=new Vector3(0-(55*(total-1)+(total-1)*8)+126*i-1500,-325,quespic[i].position.z);
		}
		// The voice block is parked at x -1500; voiceblockin tweens it to x 0.
		voiceblock.transform.position=new Vector3(-1500, -325, -300);
	}
	
	public void voiceblockin(){
		Soundcon.playUIsound("SFX_Qin");
		iTween.MoveTo(voiceblock, iTween.Hash("x", 0, "time", 1, "easeType", iTween.EaseType.linear));
		iTween.RotateTo(voiceblock, iTween.Hash("z", -1800,  "time", 1, "easeType", iTween.EaseType.linear,"oncomplete","inover","oncompletetarget",gameObject));
	}
}
