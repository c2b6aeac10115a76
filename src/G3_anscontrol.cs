/*
 * Manages the five answer boards. It fills them with the current stage's right and wrong answers
 * as pictures or text, shuffles them onto five bottom slots, readies them each round and clears
 * them when a stage ends. It reads the stage statics on G3_MainGame, so those must be loaded
 * first, and right plus wrong answers must fit on five boards.
 */
using UnityEngine;
using LitJson;

[RequireComponent(typeof(AssetBundleManager))]
public class G3_anscontrol : MonoBehaviour {

    public GameObject[] allans;

    public GameObject wrongpic;
    
    public G3_loadassetbundle Assetresource;

    public GameObject[] allanspri;

    private int[] numarray = { 0, 1, 2, 3, 4 };
    private Vector3 boardinit = new Vector3(0, 650, 100);
    private Vector3 oriscale = new Vector3(1, 1, 1);
    private Vector3 scalezero = new Vector3(0, 0, 1);
	/// <summary>
	/// Five board slots along the bottom row, assigned in shuffled order.
	/// </summary>
	Vector3[] AnsPos = {new Vector3(-450,-500,0),new Vector3(-225,-500,0),new Vector3(0,-500,0),new Vector3(225,-500,0),new Vector3(450,-500,0)};
	
	/// <summary>
	/// Right answers fill boards 0..n-1 and wrong answers follow from board n, with j counting the
	/// right ones as the offset. ansid restarts at 0 in each list to match the two tally arrays.
	/// Example: 2 right and 2 wrong use boards 0-3 with ansids 0,1,0,1 and leave board 4 blank.
	/// </summary>
	public void putdatainans()
	{
		int j = 0;
		
		//把答案資料導入到版子上
		for(int i=0;i<5;i++){
			allans[i].GetComponent<G3_ansboard>().pic.enabled = false;
			allans[i].GetComponent<G3_ansboard>().Anstext.text =string.Empty;
		}
		
		Debug.Log ("*********************************************************************************" + G3_MainGame.atype);
		
		if(G3_MainGame.atype=="P"){
			for(int i=0;i<G3_MainGame.ansarray.Count;i++){
				j++;
				G3_ansboard thisansboard=allans[i].GetComponent<G3_ansboard>();

				thisansboard.Anstext.text=string.Empty;
				thisansboard.pic.enabled = true;
				thisansboard.rightorwrong=true;
				thisansboard.ansid=i;
				
				// The texture key is the file name cut before .jpg, so 'cat.jpg' looks up 'cat'; a
				// name without .jpg makes IndexOf return -1, and Substring then throws.
				string sources = (string)G3_MainGame.ansarray[i];
				int chnidx = sources.IndexOf(".jpg");
				thisansboard.pic.material.SetTexture(0,Assetresource.mResources[sources.Substring(0,chnidx)] as Texture2D);			
			}
			for(int i=0;i<G3_MainGame.wransarray.Count;i++){
				G3_ansboard thisansboard=allans[i+j].GetComponent<G3_ansboard>();
				thisansboard.Anstext.text=string.Empty;
				thisansboard.pic.enabled = true;
				thisansboard.rightorwrong=false;
				thisansboard.ansid=i;
				string sources = (string)G3_MainGame.wransarray[i];
				int chnidx = sources.IndexOf(".jpg");
				thisansboard.pic.material.SetTexture(0,Assetresource.mResources[sources.Substring(0,chnidx)] as Texture2D);
					
					
			}
		}
		else if(G3_MainGame.atype=="T"){
			for(int i=0;i<G3_MainGame.ansarray.Count;i++){
				j++;
				G3_ansboard thisansboard=allans[i].GetComponent<G3_ansboard>();
				thisansboard.rightorwrong=true;
				thisansboard.ansid=i;
				thisansboard.pic.enabled = false;
				thisansboard.Anstext.text=(string)G3_MainGame.ansarray[i];		
			}
			for(int i=0;i<G3_MainGame.wransarray.Count;i++){
				G3_ansboard thisansboard=allans[i+j].GetComponent<G3_ansboard>();
				thisansboard.rightorwrong=false;
				thisansboard.ansid=i;
				thisansboard.pic.enabled = false;
				thisansboard.Anstext.text=(string)G3_MainGame.wransarray[i];		
					
			}
			
		}
		
	}
	
	/// <summary>
	/// Same in-place Fisher-Yates shuffle as in G3_MainGame.
	/// </summary>
	private void Shuffle(int[] a )
	{
		//洗亂容器內容
		for(int i=a.Length-1;i>0;i--)
		{
			int j = UnityEngine.Random.Range(0,i+1);
			int temp=a[i];
			a[i]=a[j];
			a[j]=temp;
		}
	}
	

    public void visibleblock(int i,bool tf)
    {
        allans[i].SetActive(tf);
    }

    public void boardback()
    {
        transform.position = boardinit;
    }


    /// <summary>
    /// Reactivates all boards, stops their tweens, resets their picture scale and places them at
    /// shuffled slots. It then hides boards past the answer count, so 3 answers hide boards 3 and
    /// 4; hidden boards still get a position.
    /// </summary>
    public void ansposinit()
    {
        numarray = new int[5] { 0, 1, 2, 3, 4 };
		int ansnum=G3_MainGame.ansarray.Count+G3_MainGame.wransarray.Count;
        Shuffle(numarray);
        for (int i = 0; i < 5; i++)
        {


            allans[i].GetComponent<G3_monjump>().stoptween();
            allans[i].SetActive(true);
			
			if(G3_MainGame.atype=="T"){
				allans[i].GetComponent<G3_ansboard>().pic.enabled = false;
			}
            
            allans[i].GetComponent<G3_ansboard>().picall.transform.localScale = oriscale;

			if(i>=ansnum){
				allans[i].SetActive(false);
			}

            allans[i].transform.position = AnsPos[numarray[i]];
        }
    }

    /// <summary>
    /// Each round, this re-enables the collider, pictures and wrong marker on the used boards only.
    /// It shrinks the marker to zero so a wrong hit can pop it, and moves the boards to freshly
    /// shuffled slots.
    /// </summary>
    public void monposran()
    {
        numarray = new int[5] { 0, 1, 2, 3, 4 };
		int ansnum=G3_MainGame.ansarray.Count+G3_MainGame.wransarray.Count;
        Shuffle(numarray);
		for (int i = 0; i < 5; i++)
		{
			if(i<ansnum){
				
			allans[i].collider.enabled=true;
			allans[i].GetComponent<G3_ansboard>().picall.SetActive(true);
			allans[i].GetComponent<G3_ansboard>().wrongpic.gameObject.SetActive(true);
			if(G3_MainGame.atype=="T"){
				allans[i].GetComponent<G3_ansboard>().pic.enabled=false;
			}
			allans[i].GetComponent<G3_ansboard>().wrongpic.transform.localScale = scalezero;
			allans[i].transform.position = AnsPos[numarray[i]];
				
			}
		}
        
    }

    public void allansout()
    {
        for (int i = 0; i < 5; i++)
        {
            iTween.MoveTo(allans[i], iTween.Hash("y", 650, "time", 0.5f, "easeType", iTween.EaseType.easeOutQuad));
    

        }
    }

    /// <summary>
    /// At stage end, hides the five extra objects, disables clicks and wrong markers, and sends
    /// each board's monkey to smoke.
    /// </summary>
    public void monkeygosmoke()
    {
        for (int i = 0; i < 5; i++)
        {
            allanspri[i].SetActive(false);
            allans[i].collider.enabled = false;
            allans[i].GetComponent<G3_ansboard>().wrongpic.SetActive(false);
            allans[i].GetComponent<G3_ansboard>().thismon.gosmoke();
        }
    }
}
