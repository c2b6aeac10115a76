/*
 * Loads the UI LWF file on Awake and attaches the banana-plus movie on demand.
 */
using UnityEngine;
using LWF;


public class G1_Banani : LWFObject {
	#region Unity lifecycle

	void Awake()
	{
		LWFObject.SetLoader(null, null, null);
		Load("FreeGames/UI_unity/UI_unity", "FreeGames/UI_unity/", "", 0f, 1f, 0, null, true, null,  null, null, null, null, null);
	}
	#endregion
	public void playbana()
	{
		lwf.rootMovie.AttachMovie("Valley_UI_bananaplus", "Valley_UI_bananaplus", -1, false, null, null, null, Action => this.testbanover(Action), null, null);
	}
	private void testbanover(LWF.Movie movie)
	{
		// The callback checks each time it fires, so the movie stays attached until it reaches its
		// final frame.
		if (movie.currentFrame == movie.totalFrames)
		{
			lwf.rootMovie.DetachMovie(movie);
		}
	}



}
