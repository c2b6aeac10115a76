/*
 * Shows the current question as pictures, a sound or text depending on G2_MainGame.qtype, sets its
 * spoken tip and tip text, and animates the question bar and blocks in and out.
 * setquesblocktexture pulls textures and clips from G2_loadassetbundle.mResources into the
 * renderers and G2_soundcontrol. When the bar arrives, the tip plays, and for sound questions the
 * question sound follows once the tip ends. iTween oncomplete callbacks reach barinover, playques
 * and inover by name.
 */
using UnityEngine;
using LitJson;

public class G2_quescontrol : MonoBehaviour {
	public Transform[] quespic;
	public Renderer[] quesren;
	public UILabel questip,questxt;
	public GameObject quesbar,voiceblock;
	public G2_soundcontrol Soundcon;
	public G2_loadassetbundle Assetresource;
	
	public void setquesblocktexture() {
		if(G2_MainGame.qtype=="P") {
			questxt.text=string.Empty;
			// Each question picture goes to the renderer at the same index, keyed by its name
			// without ".jpg".
			for(int i=0;i<G2_MainGame.quesarray.Count;i++) {
				string useansarr=(string)G2_MainGame.quesarray[i];
				int indexofins=useansarr.IndexOf(".jpg");
				Debug.Log(useansarr);
				quesren[i].material.SetTexture(0,Assetresource.mResources[useansarr.Substring(0,indexofins)] as Texture2D);

			}
		} else if (G2_MainGame.qtype=="S") {
			questxt.text=string.Empty;
			// Sound questions use only the first entry.
			string useansarr=(string)G2_MainGame.quesarray[0];
			int indexofins=useansarr.IndexOf(".mp3");
			Debug.Log(useansarr.Substring(0,indexofins)+"...............................");
			Soundcon.quessound=Assetresource.mResources[useansarr.Substring(0,indexofins)] as AudioClip;
		} else {
			questxt.gameObject.SetActive(true);
			questxt.text= (string)G2_MainGame.quesarray[0];
		}

		//題目說明
		string useti=G2_MainGame.questipsound;
		int indexofti=useti.IndexOf(".mp3");
		// If the tip name has no ".mp3", the tip clip is set to null.
		Soundcon.questip=indexofti<0 ? null : Assetresource.mResources[useti.Substring(0,indexofti)] as AudioClip;
		questip.text="题目说明:"+G2_MainGame.questip;
	}
	
	public void quesbarin() {
		iTween.MoveTo(quesbar,iTween.Hash("y",-295,"time",1,"easeType",iTween.EaseType.linear,"oncomplete","barinover","oncompletetarget",this.gameObject));
	}
	
	public void quesbarout() {
		iTween.MoveTo(quesbar,iTween.Hash("y",-600,"time",1,"easeType",iTween.EaseType.linear));
	}
	
	void barinover() {
		G2_MainGame.Maingameobject.GetComponent<G2_MainGame>().closemask();
		Soundcon.canplay=true;
		Soundcon.playquestip();
		// canplay is turned off so playques and playquestip do nothing during the tip; the
		// RotateTo has no target and only acts as a timer as long as the tip clip (0 without one),
		// after which playques turns playback back on.
		if(G2_MainGame.qtype=="S") {
			Soundcon.canplay=false;
			iTween.RotateTo(gameObject,iTween.Hash("time",Soundcon.questip==null ? 0f : Soundcon.questip.length,"oncomplete","playques","oncompletetarget",this.gameObject));
		}
	}
	
	void playques() {
		Soundcon.canplay=true;
		Soundcon.playques();
	}
	
	public void quesblockin(int i) {
		iTween.MoveTo(quespic[i].gameObject,iTween.Hash("x",quespic[i].position.x+1500,"time",1,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(quespic[i].gameObject,iTween.Hash("z",-1800,"time",1,"easeType",iTween.EaseType.linear));
	}

	public void quesblockallin() {
		Soundcon.playUIsound("SFX_Qin");
		int anslength=G2_MainGame.quesarray.Count;
		// Same timer trick: after 1 second inover stops the UI sound started above.
		iTween.RotateTo(gameObject,iTween.Hash("time",1,"oncomplete","inover","oncompletetarget",this.gameObject));
		for(int i=0;i<anslength;i++) {
			// Each block slides 1500 right from its staged x, so setquesinit must place it first.
			iTween.MoveTo(quespic[i].gameObject,iTween.Hash("x",quespic[i].position.x+1500,"time",1,"easeType",iTween.EaseType.linear));
			iTween.RotateTo(quespic[i].gameObject,iTween.Hash("z",-1800,"time",1,"easeType",iTween.EaseType.linear));
		}

	}

	void inover() {
		Soundcon.UIsoundsource.Stop();
	}
	
	public void quesblockallout() {
		int anslength=G2_MainGame.quesarray.Count;
		for(int i=0;i<anslength;i++) {
			iTween.MoveTo(quespic[i].gameObject,iTween.Hash("y",-600,"time",1,"easeType",iTween.EaseType.linear));
		}
		iTween.MoveTo(voiceblock,iTween.Hash("y",-600,"time",1,"easeType",iTween.EaseType.linear));
	}
	
	public void setquesinit() {
		//題目的位置設定
		int anslength=G2_MainGame.quesarray.Count;

		for(int i=0;i<anslength;i++) {
			
			// Blocks are staged 1500 left of their final x of -63*(n-1)+126*i; for n=2 the final x
			// values are -63 and 63.
			quespic[i].position=new Vector3(0-(55*(anslength-1)+8*(anslength-1))+(126)*(i)-1500,-325,quespic[i].position.z);
			
		}
		
		voiceblock.transform.position=new Vector3(-1500,-325,voiceblock.transform.position.z);

	}

	public void voiceblockin() {
		Soundcon.playUIsound("SFX_Qin");
		iTween.MoveTo(voiceblock,iTween.Hash("x",0,"time",1,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(voiceblock,iTween.Hash("z",-1800,"time",1,"easeType",iTween.EaseType.linear,"oncomplete","inover","oncompletetarget",this.gameObject));
	}
}
