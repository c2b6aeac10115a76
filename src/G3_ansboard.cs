/*
 * Holds one answer board's state, set by G3_anscontrol and read by the main game on hits. It can
 * play a smoke clip that detaches itself on its last frame.
 */
using UnityEngine;
using LWF;
public class G3_ansboard : LWFObject {
	public Renderer pic;
	public int boardid;
	public bool rightorwrong;
	public GameObject picall;
	public int ansid;
	public G3_monkeyani thismon;
	public GameObject wrongpic;
	
	public UILabel Anstext;
	
	void Awake()
	{
		SetLoader(null, null, null);
		   
		Load("FreeGames/GM_unity/GM_unity", "FreeGames/GM_unity/");
	}
	
	public void getsmoke()
	{
		lwf.rootMovie.AttachMovie ("GM_Boss_smoke", "GM_Boss_smoke", -1, false,null,null,null,testsmoke,null,null) ;	
	}

	void testsmoke(LWF.Movie movie){
		if(movie.currentFrame==movie.totalFrames){
			lwf.rootMovie.DetachMovie(movie);
		}
	}
}
