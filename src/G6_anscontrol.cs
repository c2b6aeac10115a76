/*
 * Lays out the five answer boards for each question. ansposinit shuffles five fixed positions,
 * resets every board, hides the boards past G6_MainGame.ansnum and lifts the container by 800
 * units. allansin then eases the container back to y 0. putdatainans puts the correct answers
 * first and the wrong ones after, as bundle textures or label text depending on atype. allansopen
 * starts each monster's question movie, which widens its board's picture. allansout shrinks the
 * boards not marked isover.
 */
using UnityEngine;

[RequireComponent(typeof(AssetBundleManager))]
public class G6_anscontrol : MonoBehaviour {
    public GameObject[] allans;
    private GameObject[] allanspri = new GameObject[5];
    private int[] numarray = new int[]{0,1,2,3,4};
    public G6_loadassetbundle Assetresource;
    
    private Vector3 oriscale = new Vector3(1,1,1);
    private Vector3 Xscale = new Vector3(0,1,0);
    private Vector3 ZeroScale = new Vector3(0,0,1);
    private Vector3 HalfScale = new Vector3(0.4f,0.4f,1);

    public G6_MonsterAni[] MonAniCon;

	/// <summary>
	/// Shuffle reorders this array in place, so each round starts from the previous round's order.
	/// </summary>
	private Vector3[] Vector3_all = new Vector3[5];

    void Start()
    {
        Vector3_all = new Vector3[]{ new Vector3(-90, 160, 1000), new Vector3(200, 120, 1000),new Vector3(50, -125, 1000),new Vector3(420, 150, 1000),new Vector3(370, -125, 1000)};
    }

    public void putdatainans()
    {
        // b counts the correct answers, so the wrong answers fill the slots right after them. For
        // example, two correct and three wrong answers fill slots 0-1 and 2-4. Correct plus wrong
        // answers must not exceed five.
        int b = 0;
        for (int i = 0; i < 5; i++)
        {
            allans[i].GetComponent<G6_ansboard>().pic.enabled = false;
            allans[i].GetComponent<G6_ansboard>().Label.text = string.Empty;
        }

        if(G6_MainGame.atype == "P")
        {
            for (int i = 0; i < G6_MainGame.ansarray.Count; i++)
            {
                b++;
                allans[i].GetComponent<G6_ansboard>().pic.enabled = true;
                allans[i].collider.enabled = true;
                allans[i].GetComponent<G6_ansboard>().rightorwrong = true;
                allans[i].GetComponent<G6_ansboard>().ansid = (int)G6_MainGame.ans_serial[i];
                string para = (string)G6_MainGame.ansarray[i];
                // The texture key is the file name before ".jpg": "cat.jpg" gives "cat". A name
                // without ".jpg" makes Substring throw.
                int indexext = para.IndexOf(".jpg");
                allans[i].GetComponent<G6_ansboard>().pic.material.SetTexture(0,Assetresource.mResources[para.Substring(0,indexext)] as Texture2D);

            }
            for (int i = 0; i < G6_MainGame.wransarray.Count; i++)
            {
                allans[i + b].GetComponent<G6_ansboard>().pic.enabled = true;
                allans[i + b].collider.enabled = true;
                allans[i + b].GetComponent<G6_ansboard>().rightorwrong = false;
                allans[i + b].GetComponent<G6_ansboard>().ansid = (int)G6_MainGame.wrans_serial[i];
                string para = (string)G6_MainGame.wransarray[i];
                int indexext = para.IndexOf(".jpg");
                allans[i + b].GetComponent<G6_ansboard>().pic.material.SetTexture(0, Assetresource.mResources[para.Substring(0, indexext)] as Texture2D);
            }
        }else if(G6_MainGame.atype == "T"){

            // Text answers keep the picture renderer that the clearing loop turned off and only
            // get label text.
            for (int i = 0; i < G6_MainGame.ansarray.Count; i++)
            {
                b++;
                allans[i].collider.enabled = true;
                allans[i].GetComponent<G6_ansboard>().rightorwrong = true;
                allans[i].GetComponent<G6_ansboard>().ansid = (int)G6_MainGame.ans_serial[i];
                allans[i].GetComponent<G6_ansboard>().Label.text = (string)G6_MainGame.ansarray[i];

            }
            for (int i = 0; i < G6_MainGame.wransarray.Count; i++)
            {
                allans[i + b].collider.enabled = true;
                allans[i + b].GetComponent<G6_ansboard>().rightorwrong = false;
                allans[i + b].GetComponent<G6_ansboard>().ansid = (int)G6_MainGame.wrans_serial[i];
                allans[i + b].GetComponent<G6_ansboard>().Label.text = (string)G6_MainGame.wransarray[i];
            }
        }
    }

    private void Shuffle(Vector3[] a)
    {
        // Fisher-Yates shuffle: each index from the last down to 1 swaps with a random index in
        // 0..i, because the integer Random.Range excludes its upper bound.
        for (int i = a.Length - 1; i > 0; i--)
        {
            int r = Random.Range(0, i + 1);
            Vector3 tmp = a[i];
            a[i] = a[r];
            a[r] = tmp;
        }
    }

    public void visibleblock(int i, bool tf)
    {
        allans[i].SetActive(tf);
    }
    public void ansposinit()
    {
        Shuffle(Vector3_all);
        int totalans = G6_MainGame.ansnum;
        for (int i = 0; i < 5; i++)
        {
            MonAniCon[i].MonsterIdle();
            allans[i].transform.localScale = oriscale;
            allans[i].SetActive(true);
            allans[i].GetComponent<G6_ansboard>().isover = false;
            allans[i].GetComponent<G6_ansboard>().picall.SetActive(true);


            // Boards past the answer count stay inactive. The others get picall at width 0, which
            // G6_MonsterAni widens at frame 17 of the question movie.
            if (i >= totalans)
            {
                allans[i].SetActive(false);
            }
            else
            {
                if(G6_MainGame.atype == "T"){ allans[i].GetComponent<G6_ansboard>().pic.enabled = false; }
                
                allans[i].GetComponent<G6_ansboard>().picall.transform.localScale = Xscale;
                allans[i].collider.enabled = true;
                allans[i].transform.position = Vector3_all[i];
            }
        }
        // The relative move of 800 parks the boards off screen. allansin tweens to the absolute y
        // 0, so it must follow this call.
        transform.Translate(0,800,0);
    }

    public void allansin()
    {
        iTween.MoveTo(this.gameObject,iTween.Hash("y",0,"time",1,"easeType",iTween.EaseType.easeOutQuad));
    }

    public void allansopen()
    {
        for (int i = 0; i < 5; i++)
        {
            MonAniCon[i].MonsterGetQues();
        }
    }

    public void allansout()
    {
        for (int i = 0; i < 5; i++)
        {
            // Boards marked isover or inactive are left alone.
            if(!allans[i].GetComponent<G6_ansboard>().isover && allans[i].activeInHierarchy){
                iTween.ScaleTo(allans[i],iTween.Hash("x",0,"y",0,"time",0.5f));
            }
        }

    }
}
