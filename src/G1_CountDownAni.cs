/*
 * Plays a countdown LWF movie in two steps and tells G1_MainGame when it has ended.
 */
using UnityEngine;
using LWF;


public class G1_CountDownAni : LWFObject {

	private LWF.Movie countdown;
	#region Unity lifecycle
	
	void Awake()
	{
		LWFObject.SetLoader(null, null, null);
		Load("FreeGames/Fakecount/Fakecount", "FreeGames/Fakecount/", "", 0f, 1f, 0, null, true, null,  null, null, null, null, null);
	}
	#endregion

	public void playcountdown()
	{
		countdown=lwf.rootMovie.AttachMovie("UI_countdown", "UI_countdown", -1, false, null, null, null, Action => this.testcount(Action), null, null);
		// The movie is held on frame 0 until gogo runs. gogo uses the stored movie, so
		// playcountdown must be called first.
		countdown.GotoAndStop (0);
	}
	public void gogo()
	{
		countdown.GotoAndPlay (1);
	}

	private void testcount(LWF.Movie movie)
	{
		// On the last frame the movie is detached and the main game is told to hide the question.
		if (movie.currentFrame == movie.totalFrames)
		{
			lwf.rootMovie.DetachMovie(movie);
			G1_MainGame.Maingameobject.GetComponent<G1_MainGame>().hidequesend();
		}
	}


}
