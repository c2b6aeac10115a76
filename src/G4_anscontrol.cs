/*
 * Fills the nine answer boards with the current stage's right and wrong answers and scatters them
 * over nine rock slots. putdatainans reads the static stage fields of G4_MainGame and, for
 * pictures, textures that G4_loadassetbundle loaded. ansposinit then shuffles which rock each
 * board sits on and pops in only as many boards as the stage has answers. Right answers always
 * take the lowest board indexes, so the shuffle is what hides which rocks hold them.
 */
using UnityEngine;
using LitJson;

[RequireComponent(typeof (AssetBundleManager))] 
public class G4_anscontrol : MonoBehaviour {

	/// <summary>
	/// Permutation of rock slots, shuffled in place each stage and kept between stages.
	/// </summary>
	private int[] numarray = new int[]{0,1,2,3,4,5,6,7,8};
	public GameObject[] allans;
	private Vector3 zeroscale = new Vector3(0,0,1);

	public Transform[] Rockall;
	
	public G4_loadassetbundle Assetresource;

	/// <summary>
	/// Rock positions are cached at Start so boards go to the original spots even if rocks move
	/// later.
	/// </summary>
	private Vector3[] AnsRockPos = new Vector3[9];

	void Start ()
	{
		//將座標值重新寫入防止選取目標有要移動
		for(int ini =0; ini<9 ;ini++)
		{
			AnsRockPos[ini] = Rockall[ini].position;
		}
	}

	public void putdatainans ()
	{
		int ansnum = 0;//計算共有多少選項
		string teststr;
		int iis;

		// Clears picture and text of boards 0-4 before refilling.
		for (int j=0; j< 5; j++) {
			allans[j].GetComponent<G4_ansboard>().pic.enabled=false;
			allans[j].GetComponent<G4_ansboard>().Anstext.text = string.Empty;
		}

		// P puts picture answers from mResources on the boards; T puts text answers on the label.
		if(G4_MainGame.atype == "P")
		{

		// Right answers fill boards 0..n-1, and ansnum counts them so wrong answers continue at
		// index n; e.g. 2 right and 3 wrong use boards 0-1 and 2-4.
		for(int i=0; i< G4_MainGame.ansarray.Count; i++)
		{
			ansnum ++;
			allans[i].collider.enabled=true;
			allans[i].GetComponent<G4_ansboard>().pic.enabled=true;
			allans[i].GetComponent<G4_ansboard>().rightorwrong = 1;
			allans[i].GetComponent<G4_ansboard>().ansid = (int)G4_MainGame.ans_serial[i];
			teststr = (string)G4_MainGame.ansarray[i];
			// The texture key is the file name up to .jpg, matching the keys setbundlydic
			// registered; e.g. cat.jpg looks up cat.
			iis=teststr.IndexOf(".jpg");
			allans[i].GetComponent<G4_ansboard> ().pic.material.SetTexture (0, Assetresource.mResources [teststr.Substring (0, iis)] as Texture2D);
			
		}
		
		
		for(int j=0; j< G4_MainGame.wransarray.Count; j++)
		{
			allans[j+ansnum].collider.enabled=true;
			allans[j+ansnum].GetComponent<G4_ansboard>().pic.enabled=true;
			allans[j+ansnum].GetComponent<G4_ansboard>().rightorwrong = 2;
			allans[j+ansnum].GetComponent<G4_ansboard>().ansid = (int)G4_MainGame.wrans_serial[j];
			teststr = (string)G4_MainGame.wransarray[j];
			iis=teststr.IndexOf(".jpg");
			allans[j+ansnum].GetComponent<G4_ansboard> ().pic.material.SetTexture (0, Assetresource.mResources [teststr.Substring (0, iis)] as Texture2D);
		}
			
		}else if(G4_MainGame.atype == "T")
		{
			for(int i=0; i< G4_MainGame.ansarray.Count; i++)
			{
				ansnum ++;
				G4_ansboard theans = allans[i].GetComponent<G4_ansboard>();
				theans.rightorwrong = 1;
				theans.ansid = (int)G4_MainGame.ans_serial[i];
				theans.pic.enabled=false;
				theans.Anstext.text = (string)G4_MainGame.ansarray[i];
			}

			for(int i=0; i< G4_MainGame.wransarray.Count; i++)
			{
				G4_ansboard theans = allans[i+ansnum].GetComponent<G4_ansboard>();
				theans.rightorwrong = 2;
				theans.ansid = (int)G4_MainGame.wrans_serial[i];
				theans.pic.enabled=false;
				theans.Anstext.text = (string)G4_MainGame.wransarray[i];
			}
		}
	
	}
	/// <summary>
	/// 好玩的亂數排列操作
	/// </summary>
	/// <param name="a">numarray</param>
	private void Shuffle(int[] a)
	{
		// Fisher–Yates: Random.Range with ints excludes the upper bound, so j is in 0..i and every
		// order of the nine slots is equally likely.
		for (int i = a.Length-1; i > 0; i--)
		{
			int j = Random.Range(0,i+1);
			int tmp = a[i];
			a[i] = a[j];
			a[j] = tmp;
		}
	}

	public void visibleblock(int i,bool tf)
	{
		allans[i].SetActive (tf);
	}

	/// <summary>
	/// 隨機將9個選項重新排序計算距離
	/// </summary>
	public void ansposinit()
	{
		Shuffle (numarray);
		
		for(int i=0; i < 9; i++)
		{
			allans [i].collider.enabled=true;
			// Board i moves under rock numarray[i], so hiding that rock in WaitAtkOver hides the
			// board too.
			allans[i].transform.parent = Rockall[numarray[i]];
			allans[i].transform.position = AnsRockPos[numarray[i]];
			allans[i].transform.Translate(-8f,20f,-100f);
			

			
			// Only the first ansnum boards, the filled ones, show and scale in from zero with an
			// elastic pop; the rest have picall hidden.
			if(i<G4_MainGame.ansnum){

				allans[i].GetComponent<G4_ansboard>().picall.SetActive(true);
				
				allans[i].transform.localScale = zeroscale;
				iTween.ScaleTo(allans[i],iTween.Hash("x",1,"y",1,"easeType",iTween.EaseType.easeOutElastic,"time",0.4f));
			}
			else 
			{
				allans[i].GetComponent<G4_ansboard>().picall.SetActive(false);
			}
		}
	}

	public void showallrock()
	{
		for(int i=0;i<9;i++){
			Rockall[i].gameObject.SetActive(true);
		}
	}

	public void allansin()
	{
		// Only boards 0-4 are tweened.
		for(int i=0; i<5; i++)
		{
			iTween.MoveTo(allans[i],iTween.Hash("y",-100,"easeType",iTween.EaseType.easeOutElastic));
		}
	}

	public void allansout()
	{
		
	}
}
