/*
 * Plays one boss clip at a time from the BO_unity LWF. play detaches depths 0 to 3 and attaches
 * the clip at depth 0; on its last frame the clip stops and the end action, if any, runs on
 * G3_MainGame.
 */
using UnityEngine;
using LWF;

public class G3_bossani : LWFObject {
	void Awake()
	{
		SetLoader(null, null, null);
		Load("FreeGames/BO_unity/BO_unity", "FreeGames/BO_unity/");
	}

	public void bosscomein(){
		play("Boss_comein",null);
	}
	public void bosshit(){
		play("Boss_hit",main=>main.bosshitend());
	}
	public void gethit(){
		play("Boss_gethit",null);
	}
	public void bosslose(){
		play("Boss_lose",main=>main.bossendover());
	}
	public void bosswin(){
		play("Boss_win",main=>main.bossendover());
	}

	void play(string clip,System.Action<G3_MainGame> end){
		for(int i=0;i<4;i++){
			lwf.rootMovie.DetachMovie(i);
		}
		lwf.rootMovie.AttachMovie(clip,clip,0,false,null,null,null,movie=>{
			if(movie.currentFrame==movie.totalFrames){
				movie.Stop();
				if(end!=null) end(G3_MainGame.Maingameobject.GetComponent<G3_MainGame>());
				// Nulled so the action runs only once.
				end=null;
			}
		},null,null);
	}
}
