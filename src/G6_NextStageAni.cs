/*
 * Loads the UI_unity LWF data in Start. startani plays the stage-clear movie, and when it reaches
 * its last frame the movie is detached and G6_MainGame starts the next stage.
 */
using UnityEngine;
using LWF;

public class G6_NextStageAni : LWFObject {

    void Start () {

        SetLoader(null, null, null);
        Load("FreeGames/UI_unity/UI_unity", "FreeGames/UI_unity/");

    }

    public void startani()
    {
        lwf.rootMovie.AttachMovie("UI_clearstage", "UI_clearstage", -1, false, null, null, null, testclear);
    }

    void testclear(LWF.Movie movie)
    {
        if (movie.currentFrame == movie.totalFrames)
        {
            lwf.rootMovie.DetachMovie(movie);

			G6_MainGame.Maingameobject.GetComponent<G6_MainGame>().StartNextStage();
        }
    }
}
