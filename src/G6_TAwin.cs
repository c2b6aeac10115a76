/*
 * Loads the TA_unity LWF data in Start. tawin attaches the win movie; on its last frame the
 * handler stops and detaches it and sends G6_MainGame back to the lobby.
 */
using UnityEngine;
using LWF;

public class G6_TAwin : LWFObject {
    void Start () {
        SetLoader(null, null, null);
        Load("FreeGames/TA_unity/TA_unity", "FreeGames/TA_unity/");
    }

    public void tawin()
    {
        lwf.rootMovie.AttachMovie("TA_win", "TA_win", -1, false, null, null, null, testend);
    }

    void testend(LWF.Movie movie)
    {
        if(movie.currentFrame == movie.totalFrames)
        {
            movie.Stop();
            movie.GotoAndStop(movie.totalFrames-1);

            lwf.rootMovie.DetachMovie(movie);

			G6_MainGame.Maingameobject.GetComponent<G6_MainGame>().gobacktolobby();
        }
    }
}
