/*
 * Fills and animates the G3 question area from G3_MainGame's static stage data and the assets held
 * by G3_loadassetbundle. setquesblocktexture chooses by qtype: pictures go onto the blocks, a
 * sound goes into G3_soundcontrol, and anything else becomes label text. setquesinit parks the
 * blocks and voice block 1500 to the left, and the "in" methods slide them into view. When the
 * question bar arrives, barinover lifts the mask and starts the monkeys.
 */
using UnityEngine;

public class G3_quescontrol : MonoBehaviour {
	public Transform[] quespic;
	public Renderer[] quesren;
	public UILabel questip,questxt;
	public GameObject quesbar,voiceblock;
	public G3_soundcontrol Soundcon;
	public G3_loadassetbundle Assetresource;

	public void setquesblocktexture() {
		questxt.text=string.Empty;
		if(G3_MainGame.qtype=="P") {
			for(int i=0;i<G3_MainGame.quesarray.Count;i++) {
				// Each JSON file name becomes a bundle key by cutting its extension, as the loader
				// did; a missing key throws KeyNotFoundException.
				quesren[i].material.SetTexture(0,Assetresource.mResources[media((string)G3_MainGame.quesarray[i],".jpg")] as Texture2D);
			}
		} else if(G3_MainGame.qtype=="S") {
			Soundcon.quessound=Assetresource.mResources[media((string)G3_MainGame.quesarray[0],".mp3")] as AudioClip;
		} else {
			questxt.text=(string)G3_MainGame.quesarray[0];
		}
		//題目說明
		Soundcon.questip=string.IsNullOrEmpty(G3_MainGame.questipsound) ? null : Assetresource.mResources[media(G3_MainGame.questipsound,".mp3")] as AudioClip;
		questip.text="题目说明:"+G3_MainGame.questip;
	}

	/// <summary>
	/// Example: "q1.jpg" with ".jpg" gives "q1"; if ext is absent, IndexOf returns -1 and Substring
	/// throws.
	/// </summary>
	string media(string file,string ext) {
		return file.Substring(0,file.IndexOf(ext));
	}

	public void quesbarin() {
		iTween.MoveTo(quesbar,iTween.Hash("y",-295,"time",1,"easeType",iTween.EaseType.linear,"oncomplete","barinover","oncompletetarget",gameObject));
	}

	public void quesbarout() {
		iTween.MoveTo(quesbar,iTween.Hash("y",-600,"time",1,"easeType",iTween.EaseType.linear));
	}

	//題目欄到位: 開放作答, 念題目說明後猴子跳出來
	void barinover() {
		G3_MainGame.Maingameobject.GetComponent<G3_MainGame>().closemask();
		G3_MainGame.Maingameobject.GetComponent<G3_MainGame>().startmonkeyin();
	}

	public void quesblockallin() {
		Soundcon.playUIsound("SFX_Qin");
		// Loops use quesarray.Count, so quespic and quesren need at least that many entries.
		for(int i=0;i<G3_MainGame.quesarray.Count;i++) {
			iTween.MoveTo(quespic[i].gameObject,iTween.Hash("x",quespic[i].position.x+1500,"time",1,"easeType",iTween.EaseType.linear));
		}
	}

	public void quesblockallout() {
		for(int i=0;i<G3_MainGame.quesarray.Count;i++) {
			iTween.MoveTo(quespic[i].gameObject,iTween.Hash("y",-600,"time",1,"easeType",iTween.EaseType.linear));
		}
		iTween.MoveTo(voiceblock,iTween.Hash("y",-600,"time",1,"easeType",iTween.EaseType.linear));
	}

	public void setquesinit() {
		int count=G3_MainGame.quesarray.Count;
		for(int i=0;i<count;i++) {
			// Blocks are 126 apart and centred on 0, then shifted 1500 left. For count 3 they
			// start at -1626, -1500 and -1374, and quesblockallin's +1500 brings them to -126, 0
			// and 126.
			quespic[i].position=new Vector3(0-(55*(count-1)+8*(count-1))+126*i-1500,-325,quespic[i].position.z);
		}
		voiceblock.transform.position=new Vector3(-1500,-325,voiceblock.transform.position.z);
	}

	public void voiceblockin() {
		Soundcon.playUIsound("SFX_Qin");
		iTween.MoveTo(voiceblock,iTween.Hash("x",0,"time",1,"easeType",iTween.EaseType.linear));
	}
}
