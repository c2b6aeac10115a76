/*
 * Switches the TA character between LWF movies from the WaterBall_TA data. Each name requested by
 * LWF is read from G6_loadassetbundle.mResources. Every state method clears depths 0 to 8 before
 * attaching its own movie, so one TA movie shows at a time. TAReady is the only state that ends by
 * itself: its handler returns to the idle loop.
 */
using UnityEngine;
using System;
using LWF;

public class G6_TaAni : LWFObject {
    public G6_loadassetbundle G6_bundle;
    private const int TA_idle = 0;//待機狀態 
    private const int TA_ready = 1;//發射準備
    private const int TA_fire = 2;
    private const int TA_ans = 2;

    public void SetAni()
    {
        SetLoader();
        Load("WaterBall_TA");
        TAIdle();
    }
    public void TAIdle()
    {
        cleanall();
        lwf.rootMovie.AttachMovie("Tarzan_Standby", "Tarzan_Standby", TA_idle);


        lwf.SetFrameRate(20);
    }

    public void TAReady()
    {
        cleanall();
        lwf.rootMovie.AttachMovie("Tarzan_Ready", "Tarzan_Ready", TA_ready, false, null, null, null, testready);
    }
    /// <summary>
    /// Runs on each frame of the ready movie. At totalFrames it detaches the movie and calls
    /// TAIdle, which clears the depths again and resets the frame rate to 20.
    /// </summary>
    void testready(LWF.Movie movie)
    {
        if (movie.currentFrame == movie.totalFrames)
        {
            movie.Stop();

            lwf.rootMovie.DetachMovie(movie);

            TAIdle();
        }
    }
    public void TAFire()
    {
        cleanall();
        // The launch movie starts from frame 2, not from its first frame.
        lwf.rootMovie.AttachMovie("Tarzan_Launch", "Tarzan_Launch", TA_fire, false, null, null, null, null, null, null).GotoAndPlay(2);
    }
    public void TARight()
    {
        cleanall();
        lwf.rootMovie.AttachMovie("Tarzan_Answer", "Tarzan_Answer", TA_ans, false, null, null, null, null, null, null);
    }

    public void TAWrong1()
    {
        cleanall();
        lwf.rootMovie.AttachMovie("Tarzan_Wrong", "Tarzan_Wrong", TA_ans, false, null, null, null, null, null, null);
    }

    public void TAWrong2()
    {
        cleanall();
        lwf.rootMovie.AttachMovie("Tarzan_Wrong2", "Tarzan_Wrong2", TA_ans, false, null, null, null, null, null, null);
    }

    public void lala()
    {
        cleanall();
        base.Init();
    }

    private UnityEngine.Object LoadFromAssetBundle(string name)
    {
        // With no dictionary this returns null; when a name is missing, the indexer throws
        // KeyNotFoundException.
        if (G6_bundle.mResources == null)
        {
            return null;
        }
        return G6_bundle.mResources[name];
    }

    public void cleanall()
    {
        for (int i = 0; i < 9; i++)
        {
            lwf.rootMovie.DetachMovie(i);
        }
    }

    private void SetLoader()
    {  
        // The first callback returns the bytes of a TextAsset for LWF data and the second returns
        // a Texture2D; the bundle must already have loaded the named asset.
        SetLoader(
            name =>
            {
                Debug.Log(name);
                return ((TextAsset)LoadFromAssetBundle(name)).bytes;
            },
            name =>
            {
                Debug.Log(name);

                return (Texture2D)LoadFromAssetBundle(name);
            },
            null
        );
    }
}
