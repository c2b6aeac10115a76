/*
 * Drives one character's LWF animations in a round: a panic movie, an attack movie chosen by
 * weapon, then a run-away sequence that ends by lighting a ball in G1_MainGame. BMgetattack clears
 * earlier movies and attaches the attack at depth 2. Its end callback chains into bmrunaway, which
 * attaches a run movie at depth 3. bminit hides the object and restores the position and scale
 * saved in Awake.
 */
using UnityEngine;
using LWF;


public class G1_Bmani : LWFObject {

	#region Unity lifecycle
	
	
	void Awake()
	{
		LWFObject.SetLoader(null, null, null);
		Load("FreeGames/BM_unity/BM_unity", "FreeGames/BM_unity/", "", 0f, 1f, 0, null, true, null,  null, null, null, null, null);
		// Saved so that bminit can put the character back here after runaway has moved and shrunk
		// it.
		posinit = transform.position;
	}
	Vector3 posinit;
	#endregion

	#region animation public
	public void BMgopanic()
	{
		lwf.rootMovie.AttachMovie("BM_panic", "BM_panic", 0, false, null, Action => this.testpanic(Action), null, null, null, null);
	}
	private void testpanic(LWF.Movie movie)
	{
		gameObject.SetActive(true);
	}
	int NowWeapon;
	private int BMgetatk_dep=2;
	private int BMrun_dep=3;
	public void BMgetattack(int nowweapon)
	{
		NowWeapon=nowweapon;
		clearallmovie();
		// The weapon index modulo 4 picks the movie. C# keeps the sign, so -1 % 4 is -1 and falls
		// to the final else (waterfall).
		if(nowweapon%4==0)
			lwf.rootMovie.AttachMovie("BM_bottle", "BM_bottle", BMgetatk_dep, false, null, null, null, Action => this.endattack(Action), null, null);
		else if (nowweapon%4==1)
			lwf.rootMovie.AttachMovie("BM_cake", "BM_cake", BMgetatk_dep, false, null, null, null, Action => this.endattack(Action), null, null);
		else if (nowweapon%4==2)
			lwf.rootMovie.AttachMovie("BM_watergun", "BM_watergun", BMgetatk_dep, false, null, null, null, Action => this.endattack(Action), null, null);
		else 
			lwf.rootMovie.AttachMovie("BM_waterfall", "BM_waterfall", BMgetatk_dep, false, null, null, null, Action => this.endattack(Action), null, null);
	}
	private void endattack(LWF.Movie movie)
	{
		if (movie.currentFrame == movie.totalFrames)
		{
			lwf.rootMovie.DetachMovie(movie);
			bmrunaway();
		}
	}
	private Vector3 leftani=new Vector3(-1,1,1);
	private Vector3 rightani=new Vector3(1,1,1);
	private void bmrunaway()
	{
		// Only the bottle (index 0) waits for its run movie to finish and then lights ball 2 in
		// place. The other three start the tween move at once.
		if(NowWeapon%4==0)
			lwf.rootMovie.AttachMovie("BM_bottlerun", "BM_bottlerun", BMrun_dep, false, null, null, null, Action => this.endrun(Action), null, null);
		else if (NowWeapon%4==1)
		{
			lwf.rootMovie.AttachMovie("BM_cakerun", "BM_cakerun", BMrun_dep, false, null, null, null, null, null, null);
			runaway ();
		}
		else if (NowWeapon%4==2)
		{
			lwf.rootMovie.AttachMovie("BM_waterrun", "BM_waterrun", BMrun_dep, false, null, null, null, null, null, null);
			runaway ();
		}
		else 
		{
			lwf.rootMovie.AttachMovie("BM_waterrun", "BM_waterrun", BMrun_dep, false, null, null, null, null, null, null);
			runaway ();
		}
	}
	
	private void endrun(LWF.Movie movie)
	{
		if (movie.currentFrame == movie.totalFrames)
		{
			lwf.rootMovie.DetachMovie(movie);
			G1_MainGame.Maingameobject.GetComponent<G1_MainGame>().golightball(2);
		}
	}
	private void runaway()
	{
		int gobj = 0;
		int posobj = 0;
		// A character right of x = 0 faces left, moves to x = -275 and later lights ball 0.
		// Otherwise it faces right, moves to 275 and lights ball 1.
		if (transform.position.x > 0) {
			transform.localScale = leftani;
			posobj = -275;
			gobj = 0;
		} 
		else 
		{
			transform.localScale=rightani;
			posobj=275;
			gobj=1;
		}
		// Both tweens last one second. Completion of the move calls showlight with gobj, while the
		// scale tween shrinks the character to zero.
		iTween.MoveTo(gameObject,iTween.Hash("time",1,"x",posobj,"easeType",iTween.EaseType.linear,"oncomplete","showlight","oncompletetarge",gameObject,"oncompleteparams",gobj));
		iTween.ScaleTo(gameObject,iTween.Hash("time",1,"x",0,"y",0,"easeType",iTween.EaseType.easeInQuad)); 
	}
	private void showlight(int i)
	{
		G1_MainGame.Maingameobject.GetComponent<G1_MainGame>().golightball(i);
	}
	#endregion

	//初始化
	public void bminit()
	{
		gameObject.SetActive(false);
		clearallmovie();
		transform.position=posinit;
		transform.localScale=rightani;
	}
	private void clearallmovie()
	{
		// Depths 0 to 6 cover the panic (0), attack (2) and run (3) movies.
		for(int i=0;i<7;i++)
			lwf.rootMovie.DetachMovie(i);
	}
}
