/*
 * Plays the LWF win movie; on its last frame stops and detaches it, then posts results through
 * QuizSendData in quiz mode or returns to the lobby through G2_MainGame otherwise.
 */
using UnityEngine;

public class G2_winani : LWFObject {


	void Awake () {
		
		SetLoader (null, null, null);
		Load ("FreeGames/TA_unity/TA_unity", "FreeGames/TA_unity/"); // 一定要寫
	}
	
	public void playwin() {
		lwf.rootMovie.AttachMovie ("TA_win", "TA_win", -1, false, null, null, null, testwin);
	}
	
	void testwin(LWF.Movie movie) {
		if (movie.currentFrame == movie.totalFrames) {
			movie.Stop();
			lwf.rootMovie.DetachMovie(movie);

			if (QuizSaveData.IsPlayingQuiz){
				G2_MainGame.Maingameobject.GetComponent<QuizSendData>().postdata();

			}else{
				G2_MainGame.Maingameobject.GetComponent<G2_MainGame>().gobacktolobby();
			}
		}


	}


}
