/*
 * Plays the boss hand attack clip. On its last frame it detaches the clip and tells the main game
 * to apply player damage, then lifts the mask, in that order.
 */
using UnityEngine;
using LWF;

public class G3_attackani : LWFObject {
	void Awake()
	{
		SetLoader(null, null, null);
		    
		Load("FreeGames/BO_unity/BO_unity", "FreeGames/BO_unity/");
		
	}
	
	public void atkscreen(){
		lwf.rootMovie.AttachMovie ("Boss_atkhand", "Boss_atkhand", -1, false,null,null,null,testatk,null,null) ;
	}
	
	void testatk(LWF.Movie movie){
		if(movie.currentFrame==movie.totalFrames){
			
			lwf.rootMovie.DetachMovie(movie);
			G3_MainGame.Maingameobject.GetComponent<G3_MainGame>().handhitend();
			G3_MainGame.Maingameobject.GetComponent<G3_MainGame>().closemask();

		}
	}
	
}
