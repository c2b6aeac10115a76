/*
 * Fills up to five answer boards with the current question's right and wrong answers, shuffles and
 * spaces them across the screen, and drives their enter and exit tweens. putdatainans writes a
 * texture or text, rightorwrong and ansid into each board's G2_ansboard, then ansposinit decides
 * how many boards show and where, and allansin and allansout move them. Right answers take the
 * first slots and wrong answers the slots after them, so only the shuffle mixes them on screen.
 * dropendrope lowers the end rope and, when its tween completes, hands control to G2_MainGame
 * through jumptoendrope.
 */
using UnityEngine;
[RequireComponent(typeof(AssetBundleManager))]
public class G2_anscontrol : MonoBehaviour {
	public GameObject[] allans;
	public GameObject wrongpic;
	public GameObject startrope,endrope;

	public Vector3 stropevec;
	public Vector3 endropevec;

	/// <summary>
	/// Holds the same boards reordered by shuffled slot, so position writes through it land in
	/// random order.
	/// </summary>
	GameObject[] allanspri = new GameObject[5];
	int[] numarray = new int[] {0,1,2,3,4};
	Vector3 boardinit =new Vector3(0,650,100);

	public G2_loadassetbundle Assetresource;
	Vector3 oriscale=new Vector3(1f,1f,1f);

	void Start() {
		stropevec=startrope.transform.position;
		endropevec=endrope.transform.position;
	}
	
	public void putdatainans() {
		//將題目內容塞給答案方塊  先歸零
		int okanswer=0; 

		//其餘回歸狀態到無答案
		for(int i=0;i<5;i++) {
			allans[i].GetComponent<G2_ansboard>().pic.enabled=false;
			allans[i].GetComponent<G2_ansboard>().Anstext.text=string.Empty;
		}

		//答案的塞入與放置位置
		if(G2_MainGame.atype=="P") {
			// Right answers fill slots from 0 and okanswer counts them so wrong answers start
			// right after; with 2 right and 3 wrong, slots 0-1 are right and 2-4 are wrong.
			for(int i=0;i<G2_MainGame.ansarray.Count;i++) {
				okanswer++;
				allans[i].collider.enabled=true;
				allans[i].GetComponent<G2_ansboard>().rightorwrong=true;
				allans[i].GetComponent<G2_ansboard>().pic.enabled=true;
				allans[i].GetComponent<G2_ansboard>().ansid=(int)G2_MainGame.ans_serial[i];

				string useansarr=(string)G2_MainGame.ansarray[i];
				// The texture key is the file name cut before ".jpg", matching the key
				// G2_loadassetbundle requests; "cat.jpg" becomes "cat".
				int indexofins=useansarr.IndexOf(".jpg");

				allans[i].GetComponent<G2_ansboard>().pic.material.SetTexture(0,Assetresource.mResources[useansarr.Substring(0,indexofins)] as Texture2D);
			}

			for(int i=0;i<G2_MainGame.wransarray.Count;i++) {
				allans[i+okanswer].collider.enabled=true;
				allans[i+okanswer].GetComponent<G2_ansboard>().pic.enabled=true;
				allans[i+okanswer].GetComponent<G2_ansboard>().rightorwrong=false;
				allans[i+okanswer].GetComponent<G2_ansboard>().ansid=(int)G2_MainGame.wrans_serial[i];
				string useansarr=(string)G2_MainGame.wransarray[i];
				int indexofins=useansarr.IndexOf(".jpg");

				allans[i+okanswer].GetComponent<G2_ansboard>().pic.material.SetTexture(0,Assetresource.mResources[useansarr.Substring(0,indexofins)] as Texture2D);

			}
		} else if (G2_MainGame.atype=="T") {
			// Text answers get no texture; ansposinit later hides the picture of every shown board
			// in "T" mode.
			for(int i=0;i<G2_MainGame.ansarray.Count;i++) {
				okanswer++;
				allans[i].collider.enabled=true;
				allans[i].GetComponent<G2_ansboard>().rightorwrong=true;
				allans[i].GetComponent<G2_ansboard>().ansid=(int)G2_MainGame.ans_serial[i];
				allans[i].GetComponent<G2_ansboard>().Anstext.text=(string)G2_MainGame.ansarray[i];

			}
			for(int i=0;i<G2_MainGame.wransarray.Count;i++) {
				allans[i+okanswer].collider.enabled=true;
				allans[i+okanswer].GetComponent<G2_ansboard>().rightorwrong=false;
				allans[i+okanswer].GetComponent<G2_ansboard>().ansid=(int)G2_MainGame.wrans_serial[i];
				allans[i+okanswer].GetComponent<G2_ansboard>().Anstext.text=(string)G2_MainGame.wransarray[i];
			}
		}

	}

	/// <summary>
	/// In-place Fisher-Yates shuffle: each index from the end swaps with a random index at or below
	/// it, since the integer Random.Range excludes its upper bound and i+1 lets i swap with itself.
	/// </summary>
	void Shuffle(int[] a) {

		for(int i=a.Length-1;i>0;i--) {
			int ok=Random.Range(0,i+1);
			int temp=a[i];
			a[i]=a[ok];
			a[ok]=temp;
		}
	}

	public void visibleblock(int i,bool tf) {
		allans[i].SetActive(tf);
	}

	public void boardback() {
		transform.position=boardinit;
	}

	public void ansposinit() {
		//答案方塊的位置
		
		numarray=new int[]{0,1,2,3,4};
		// With fewer than five answers numarray shrinks to 0..anslength-1, so the shuffled slots
		// stay within the shown boards.
		int anslength=G2_MainGame.ansarray.Count + G2_MainGame.wransarray.Count;
		if(anslength<5) {
			numarray=new int[anslength];
			for(int i=0;i<anslength;i++) {
				numarray[i]=i;
			}
		}
		Shuffle(numarray);

		//亂數做排列
		for(int i=0;i< anslength;i++) {
			allanspri[numarray[i]]=allans[i];
		}

		//位置初始化
		for(int i=0;i<5;i++) {
			allans[i].SetActive(true);
			// Scale is reset on every board each round before unused ones are hidden.
			allans[i].GetComponent<G2_ansboard>().picall.transform.localScale=oriscale;
			if(i>=anslength) {
				allans[i].SetActive(false);
			} else {
				if(G2_MainGame.atype=="T") {
					allans[i].GetComponent<G2_ansboard>().pic.enabled=false;
				}
				// The first slot sits at -55-63*(n-1) and each next slot is 126+150/n further
				// right (integer division); for n=3 the x values are -181, -5 and 171. y 650 is
				// the same height allansout sends boards to.
				allanspri[i].transform.position=new Vector3(-55-(55*(anslength-1)+8*(anslength-1))+(126+150/(anslength))*(i),650,allans[i].transform.position.z);
			}
		}
	}

	public void allansin() {
		//答案的進入動畫
		for(int i=0;i<5;i++) {
			// All five boards move, hidden ones included; no time is given, so iTween's default
			// duration applies.
			iTween.MoveTo(allans[i],iTween.Hash("y",-100,"easeType",iTween.EaseType.easeOutElastic));
		}
	}
	
	public void allansout() {
		//答案的退出動畫
		for(int i=0;i<5;i++) {
			iTween.MoveTo(allans[i],iTween.Hash("y",650,"time",0.5f,"easeType",iTween.EaseType.easeOutQuad));
		}
		iTween.MoveTo(startrope,iTween.Hash("y",1290,"time",0.5f,"easeType",iTween.EaseType.easeOutQuad));
	}

	public void dropendrope() {
		// iTween calls endropeready by name on this object when the drop ends, so that method name
		// must stay.
		iTween.MoveTo(endrope,iTween.Hash("y",540,"time",0.5f,"easeType",iTween.EaseType.easeOutElastic,"oncomplete","endropeready","oncompletetarget",this.gameObject));
	}

	void endropeready() {
		G2_MainGame.Maingameobject.GetComponent<G2_MainGame>().jumptoendrope();
	}
}
