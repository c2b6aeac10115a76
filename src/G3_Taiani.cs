/*
 * Plays the end-of-game win or lose clip from the loaded animation data. Each clip's callback
 * compares the current frame with the total, and at the last frame it stops and detaches the clip
 * and sends the main game back to the lobby.
 */
using UnityEngine;
using LWF;

public class G3_Taiani : LWFObject {
	void Awake()
	{
		SetLoader(null, null, null);
		    
		Load("FreeGames/TA_unity/TA_unity", "FreeGames/TA_unity/");
		
	}
	
	public void tawin(){
		lwf.rootMovie.AttachMovie ("TA_win", "TA_win", -1, false,null,null,null,testwin,null,null) ;
	}
	public void talose(){
		lwf.rootMovie.AttachMovie ("TA_lose", "TA_lose", -1, false,null,null,null,testlose,null,null) ;
	}
	void testwin(LWF.Movie movie){
		if(movie.currentFrame==movie.totalFrames){
			movie.Stop();
			movie.GotoAndStop(movie.totalFrames-1);
			lwf.rootMovie.DetachMovie(movie);
			
			G3_MainGame.Maingameobject.GetComponent<G3_MainGame>().gobacktolobby();
		}
	}
	
	void testlose(LWF.Movie movie){
		if(movie.currentFrame==movie.totalFrames){
			movie.Stop();
			movie.GotoAndStop(movie.totalFrames-1);
			lwf.rootMovie.DetachMovie(movie);
			G3_MainGame.Maingameobject.GetComponent<G3_MainGame>().gobacktolobby();
		}
	}
	
}
