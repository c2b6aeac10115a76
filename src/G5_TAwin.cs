/*
 * Loads the TA_unity LWF data in Awake. tawin attaches the win clip, and on its last frame the
 * handler freezes it, detaches it and tells the main game to return to the lobby.
 */
using UnityEngine;
using System;

public class G5_TAwin : LWFObject {
	// Use this for initialization
	void Awake () {
		LWFObject.SetLoader(null,null,null);
		Load("FreeGames/TA_unity/TA_unity", "FreeGames/TA_unity/", string.Empty, 0f, 1f, 0,null);
	}
	public void tawin () {
		lwf.rootMovie.AttachMovie("TA_win","TA_win",-1,false,null,null,null,new Action<LWF.Movie>(testend),null,null);
	}
	void testend(LWF.Movie movie){
		if(movie.currentFrame==movie.totalFrames){
			movie.Stop();
			movie.GotoAndStop(movie.totalFrames-1);
			lwf.rootMovie.DetachMovie(movie);
			
			G5_MainGame.Maingameobject.GetComponent<G5_MainGame>().gobacktolobby();
		}
	}

}
