/*
 * Plays an LWF winning animation and, when it ends, posts results through
 * G4_MainGame.gobacktolobby.
 */
using UnityEngine;
using LWF;

public class G4_TAwin : LWFObject {
	void Awake ()
	{
		LWFObject.SetLoader (null, null, null);
		Load ("FreeGames/TA_unity/TA_unity", "FreeGames/TA_unity/", string.Empty, 0, 1f);
	}
	
	public void tawin ()
	{
		// Attaches the TA_win movie and registers testend as its callback.
		lwf.rootMovie.AttachMovie ("TA_win","TA_win", -1, false, null, null, null, testend, null, null);
	}

	void testend (Movie movie)
	{
		// On the last frame the movie is held one frame before the end and detached before results
		// are posted.
		if (movie.currentFrame == movie.totalFrames) {
			movie.Stop();
	        movie.GotoAndStop(movie.totalFrames-1);
			lwf.rootMovie.DetachMovie(movie);
			G4_MainGame.Maingameobject.GetComponent<G4_MainGame>().gobacktolobby();
		}
	}
}
