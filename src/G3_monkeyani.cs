/*
 * Plays the monkey's LWF clips, loaded from Resources in Awake. Each play call clears depths 0 to
 * 3 and attaches the named clip at depth 0, so only one clip shows at a time. When a clip reaches
 * its last frame it is detached and its optional callback runs. For the rock throw, that callback
 * tells G3_MainGame the rock hit and passes the monkey's parent object.
 */
using UnityEngine;
using LWF;

//答案板上的好猴子: 丟石頭打魔王, 答錯就掉下去
public class G3_monkeyani : LWFObject {
	void Awake()
	{
		SetLoader(null, null, null);
		Load("FreeGames/GM_unity/GM_unity", "FreeGames/GM_unity/");
	}

	public void monkeyflyout(){
		play("GM_flyout",null);
	}
	public void monkeythrowrock(){
		play("GM_throwrock",throwend);
	}
	public void monkeywrongfall(){
		play("GM_wrongfall",null);
	}
	public void gosmoke(){
		play("GM_smoke",null);
	}

	void play(string clip,System.Action<Movie> end){
		for(int i=0;i<4;i++){
			lwf.rootMovie.DetachMovie(i);
		}
		lwf.rootMovie.AttachMovie(clip,clip,0,false,null,null,null,movie=>{
			if(movie.currentFrame==movie.totalFrames){
				lwf.rootMovie.DetachMovie(movie);
				if(end!=null) end(movie);
			}
		},null,null);
	}

	//石頭打到魔王
	void throwend(Movie movie){
		G3_MainGame.Maingameobject.GetComponent<G3_MainGame>().rockatkend(transform.parent.gameObject);
	}
}
