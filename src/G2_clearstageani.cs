/*
 * Plays the LWF stage-clear movie and, once it reaches its last frame, detaches it and asks
 * G2_MainGame to start the next stage.
 */
using UnityEngine;

public class G2_clearstageani : LWFObject {
	 
	void Awake () {

		SetLoader (null, null, null);
		Load ("FreeGames/UI_unity/UI_unity", "FreeGames/UI_unity/"); // 一定要寫
	}

	public void startani() {
		lwf.rootMovie.AttachMovie ("UI_clearstage", "UI_clearstage", -1, false, null, null, null, testclear);
	}

	void testclear(LWF.Movie movie) {
		if(movie.currentFrame==movie.totalFrames) {
			lwf.rootMovie.DetachMovie(movie);
			G2_MainGame.Maingameobject.GetComponent<G2_MainGame>().startnextstage();
		}
	}
}
