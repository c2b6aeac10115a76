/*
 * Fills up to five answer boards from G5_MainGame's correct and wrong answer lists, places them at
 * shuffled grid spots, and animates them in and out. putdatainans writes the correct answers first
 * and the wrong ones after them, as pictures when atype is P or as text when it is T. ansposinit
 * shuffles the spots and hides every board beyond G5_MainGame.ansnum. allansin grows the boards,
 * and allansout shrinks each board still in play and plays a bomb at its position. Start must have
 * built the position grid before ansposinit runs.
 */
using UnityEngine;

[RequireComponent(typeof(AssetBundleManager))]
public class G5_anscontrol : MonoBehaviour {
	
	public GameObject[] allans;
	public G5_loadassetbundle Assetresource;
	public GameObject[] Bomb;
	private GameObject[] allanspri = new GameObject[5];
	
	private int[] numarray={0,1,2,3,4};
	private Vector3 oriscale = new Vector3 (1, 1, 1);
	private Vector3 ZeroScale = new Vector3 (0, 0, 1);
	private Vector3 HalfScale=new Vector3 (0.4f, 0.4f, 1);

	private Vector3[] Vector3_all = new Vector3[15];
	void Start(){
		// Builds 15 positions from a 5-step x pattern and a 3-step y pattern. For example, i=7
		// gives x=-300+150*2=0 and y=-70+170*1=100. Because 5 and 3 share no factor, the 15
		// indices give all 15 distinct (x, y) pairs.
		for (int i = 0; i < 15; i++) {
			Vector3_all[i].x=-300+150*(i%5);
			Vector3_all[i].y=-70+170*(i%3);
			Vector3_all[i].z=500;
		}
	}
	
	public void putdatainans(){
		int allnum=0;
		// Clears every board first, so boards left over from the previous question show neither a
		// picture nor text.
		for (int i=0; i<5; i++) {
			allans[i].GetComponent<G5_ansboard>().pic.enabled=false;	
			allans[i].GetComponent<G5_ansboard>().Label.text=string.Empty;	
		}
		if(G5_MainGame.atype=="P"){
			// Correct answers fill the boards from index 0, and allnum counts them so the
			// wrong-answer loop starts right after. For example, 2 correct and 3 wrong answers
			// fill boards 0–1 and then 2–4.
			for (int i=0; i<G5_MainGame.ansarray.Count; i++) {
				allnum++;
				allans[i].GetComponent<G5_ansboard>().pic.enabled=true;
				allans[i].collider.enabled=true;
				allans[i].GetComponent<G5_ansboard>().rightorwrong=true;
				allans[i].GetComponent<G5_ansboard>().ansid=(int)G5_MainGame.ans_serial[i];
				string str = (string)G5_MainGame.ansarray[i];
				// The resource key is the file name cut off at ".jpg", which is the same key
				// G5_loadassetbundle registers for pictures.
				int strint=str.IndexOf(".jpg");
				allans[i].GetComponent<G5_ansboard>().pic.material.SetTexture(0, Assetresource.mResources[str.Substring(0, strint)] as Texture2D);
			}
			for(int i=0; i<G5_MainGame.wransarray.Count; i++){
				allans[i+allnum].GetComponent<G5_ansboard>().pic.enabled=true;
				allans[i+allnum].collider.enabled=true;
				allans[i+allnum].GetComponent<G5_ansboard>().rightorwrong=false;	
				allans[i+allnum].GetComponent<G5_ansboard>().ansid=(int)G5_MainGame.wrans_serial[i];
				string str = (string)G5_MainGame.wransarray[i];
				int strint=str.IndexOf(".jpg");
				allans[i+allnum].GetComponent<G5_ansboard>().pic.material.SetTexture(0, Assetresource.mResources[str.Substring(0, strint)] as Texture2D);
			}
		}else if(G5_MainGame.atype=="T"){
			for (int i=0; i<G5_MainGame.ansarray.Count; i++) {
				allnum++;
				allans[i].collider.enabled=true;
				allans[i].GetComponent<G5_ansboard>().rightorwrong=true;
				allans[i].GetComponent<G5_ansboard>().ansid=(int)G5_MainGame.ans_serial[i];
				allans[i].GetComponent<G5_ansboard>().Label.text=(string)G5_MainGame.ansarray[i];
			}
			for(int i=0; i<G5_MainGame.wransarray.Count; i++){
				allans[i+allnum].collider.enabled=true;
				allans[i+allnum].GetComponent<G5_ansboard>().rightorwrong=false;	
				allans[i+allnum].GetComponent<G5_ansboard>().ansid=(int)G5_MainGame.wrans_serial[i];
				allans[i+allnum].GetComponent<G5_ansboard>().Label.text=(string)G5_MainGame.wransarray[i];
			}
			
		}
		
		
	}
    /// <summary>
    /// Fisher–Yates shuffle. Random.Range with int arguments excludes the upper bound, so n + 1
    /// lets k equal n, and any element may stay where it is.
    /// </summary>
    private void Shuffle<T>(T[] a){
		for (int n = a.Length - 1; n > 0; --n)
		{
			int k  = UnityEngine.Random.Range(0, n + 1);
			T temp = a[n];
			a[n] = a[k];
			a[k] = temp;
		}
		
    }
	
	public void visibleblock(int i,bool tf){
		allans[i].SetActive(tf);
	}
	
	public void ansposinit(){
		// Shuffles the whole 15-entry grid in place, and only entries 0 to 4 are used, so each
		// call gives the boards distinct random spots.
		Shuffle(Vector3_all);
		int serial = G5_MainGame.ansnum;
		for (int j = 0; j < 5; j++) {
			allans[j].SetActive(true);
			allans[j].transform.localScale=oriscale;
			allans[j].GetComponent<G5_ansboard>().isover=false;
			// Boards at or beyond ansnum are hidden. The rest start at zero scale so allansin can
			// grow them.
			if(j>=serial)
			{
				allans[j].SetActive(false);
			}
			else
			{
				if(G5_MainGame.atype=="T")
				{
					allans[j].GetComponent<G5_ansboard>().pic.enabled=false;
				}
				allans[j].collider.enabled = true;
				allans[j].transform.position = Vector3_all[j];
				allans[j].transform.localScale = new Vector3(0, 0, 1);
			}
		}
	}
	public  void allansin(){
		for(int i=0;i<5;i++){	
		// Tweens each of the boards 0 to 4 to scale 1 over one second with an elastic ease.
		iTween.ScaleTo(allans[i], iTween.Hash("x",1, "y", 1, "time",1,"easeType", iTween.EaseType.easeOutElastic));
		}
			
	}
	public  void allansout(){
		for(int i=0;i<5;i++){
			// Only boards that are active and not flagged isover shrink and get a bomb at their
			// position, so Bomb needs at least five entries.
			if(!allans[i].GetComponent<G5_ansboard>().isover&&allans[i].activeInHierarchy){
			    iTween.ScaleTo(allans[i], iTween.Hash("x",0, "y", 0, "time",0.5f));
				Bomb[i].transform.position=allans[i].transform.position;
				Bomb[i].GetComponent<G5_Bombani>().playbomb();
			}
		}
		
	}
	
}
