/*
 * Fills and animates the G4 question area from G4_MainGame's static stage data and
 * G4_loadassetbundle's assets. setquesblocktexture chooses by qtype: pictures go onto the blocks,
 * a sound goes into G4_soundcontrol, and anything else becomes label text. setquesinit parks the
 * blocks 1500 to the left before the "in" methods slide them across. When the bar arrives,
 * barinover lifts the mask and plays the hint. For a sound question, it then plays the question
 * once the hint's length has passed.
 */
using UnityEngine;

public class G4_quescontrol : MonoBehaviour {
	public Transform[] quespic;
	public Renderer[] quesren;
	public UILabel questip,questxt;
	public GameObject quesbar,voiceblock;
	public G4_soundcontrol Soundcon;
	public G4_loadassetbundle Assetresource;

	public void setquesblocktexture() {
		questxt.text=string.Empty;
		if(G4_MainGame.qtype=="P") {
			for(int i=0;i<G4_MainGame.quesarray.Count;i++) {
				// A JSON file name without ".jpg" makes media throw, and a name not in mResources
				// throws KeyNotFoundException.
				quesren[i].material.SetTexture(0,Assetresource.mResources[media((string)G4_MainGame.quesarray[i],".jpg")] as Texture2D);
			}
		} else if(G4_MainGame.qtype=="S") {
			Soundcon.quessound=Assetresource.mResources[media((string)G4_MainGame.quesarray[0],".mp3")] as AudioClip;
		} else {
			questxt.text=(string)G4_MainGame.quesarray[0];
		}
		//題目說明
		Soundcon.questip=string.IsNullOrEmpty(G4_MainGame.questipsound) ? null : Assetresource.mResources[media(G4_MainGame.questipsound,".mp3")] as AudioClip;
		questip.text="题目说明:"+G4_MainGame.questip;
	}

	string media(string file,string ext) {
		return file.Substring(0,file.IndexOf(ext));
	}

	public void quesbarin() {
		iTween.MoveTo(quesbar,iTween.Hash("y",-295,"time",1,"easeType",iTween.EaseType.linear,"oncomplete","barinover","oncompletetarget",gameObject));
	}

	public void quesbarout() {
		iTween.MoveTo(quesbar,iTween.Hash("y",-600,"time",1,"easeType",iTween.EaseType.linear));
	}

	//題目欄到位: 開放作答, 先念題目說明, 語音題接著念題目
	void barinover() {
		G4_MainGame.Maingameobject.GetComponent<G4_MainGame>().closemask();
		Soundcon.playquestip();
		if(G4_MainGame.qtype=="S") {
			// RotateTo serves only as a timer: after the hint's length in seconds (0 with no
			// hint), iTween calls playques here. For example, a 2.5 s hint starts the question 2.5
			// s later.
			iTween.RotateTo(gameObject,iTween.Hash("time",Soundcon.questip==null ? 0f : Soundcon.questip.length,"oncomplete","playques","oncompletetarget",gameObject));
		}
	}

	void playques() {
		Soundcon.playques();
	}

	public void quesblockallin() {
		Soundcon.playUIsound("SFX_Qin");
		// Loops use quesarray.Count, so quespic and quesren need at least that many entries.
		for(int i=0;i<G4_MainGame.quesarray.Count;i++) {
			iTween.MoveTo(quespic[i].gameObject,iTween.Hash("x",quespic[i].position.x+1500,"time",1,"easeType",iTween.EaseType.linear));
		}
	}

	public void quesblockallout() {
		for(int i=0;i<G4_MainGame.quesarray.Count;i++) {
			iTween.MoveTo(quespic[i].gameObject,iTween.Hash("y",-600,"time",1,"easeType",iTween.EaseType.linear));
		}
		iTween.MoveTo(voiceblock,iTween.Hash("y",-600,"time",1,"easeType",iTween.EaseType.linear));
	}

	public void setquesinit() {
		int count=G4_MainGame.quesarray.Count;
		for(int i=0;i<count;i++) {
			// Same layout as G3: blocks 126 apart and centred on 0, then shifted 1500 left. For
			// count 2 they start at -1563 and -1437.
			quespic[i].position=new Vector3(0-(55*(count-1)+8*(count-1))+126*i-1500,-325,quespic[i].position.z);
		}
		voiceblock.transform.position=new Vector3(-1500,-325,voiceblock.transform.position.z);
	}

	public void voiceblockin() {
		Soundcon.playUIsound("SFX_Qin");
		iTween.MoveTo(voiceblock,iTween.Hash("x",0,"time",1,"easeType",iTween.EaseType.linear));
	}
}
