/*
 * Plays one answer board's monster through LWF movies taken from the WaterBall_Monster data.
 * SetAni installs a loader over G6_bundle.mResources, loads that data and starts the idle loop.
 * Each state method calls cleanall and then attaches a single movie. The question movie and the
 * four answer movies pass frame handlers that act at a set frame.
 */
using UnityEngine;
using System;
using LWF;

public class G6_MonsterAni : LWFObject {
    public G6_loadassetbundle G6_bundle;
    private const int Monster_idle = 0;//待機狀態 
    private const int Monster_getques = 1;//獲取題目"歡呼狀態"
    private const int Monster_launchprepare = 2;//準備射
    private const int Monster_ans = 3;

    public void SetAni()
    {
        SetLoader();
        Load("WaterBall_Monster");
        MonsterIdle();
    }

    public void MonsterIdle()
    {
        cleanall();
        lwf.rootMovie.AttachMovie("Standby", "Standby", Monster_idle);

        lwf.SetFrameRate(20);
    }

    public void MonsterGetQues()
    {
        cleanall();
        lwf.rootMovie.AttachMovie("The_topic", "The_topic", Monster_getques, false, null, null, null, testgetques);
    }

    /// <summary>
    /// Runs on each frame of the question movie. At frame 17 it jumps to 18 and scales the parent
    /// board's picall from the collapsed scale set in G6_anscontrol.ansposinit up to 1,1 over 0.2
    /// seconds, so the monster's parent must carry a G6_ansboard.
    /// </summary>
    void testgetques(LWF.Movie movie)
    {
        if(movie.currentFrame == 17)
        {
            movie.GotoAndPlay(18);

            iTween.ScaleTo(this.transform.parent.GetComponent<G6_ansboard>().picall,iTween.Hash("x",1,"y",1,"time",0.2f,"easeType",iTween.EaseType.linear));
        }
    }

    public void MonsterAnsRight()
    {
        cleanall();
        lwf.rootMovie.AttachMovie("answer", "answer", Monster_ans, false, null, null, null, testgetatk);
    }
    public void MonsterAnsRight2()
    {
        cleanall();
        lwf.rootMovie.AttachMovie("answer_02", "answer_02", Monster_ans, false, null, null, null, testgetatk);
    }
    public void MonsterAnsWrong()
    {
        cleanall();
        lwf.rootMovie.AttachMovie("Wrong", "Wrong", Monster_ans, false, null, null, null, testgetatk);
    }
    public void MonsterAnsWrong2()
    {
        cleanall();
        lwf.rootMovie.AttachMovie("Wrong_02", "Wrong_02", Monster_ans, false, null, null, null, testgetatk);
    }
    /// <summary>
    /// All four answer movies share this handler. On the last frame it parks the movie one frame
    /// earlier, so the check stops matching while the movie stays stopped, and it reports
    /// MonsterGetAtkOver to G6_MainGame.
    /// </summary>
    void testgetatk(LWF.Movie movie)
    {
        if (movie.currentFrame == movie.totalFrames)
        {
            movie.GotoAndStop(movie.totalFrames-1);
			G6_MainGame.Maingameobject.GetComponent<G6_MainGame>().MonsterGetAtkOver();
        }
    }

    private UnityEngine.Object LoadFromAssetBundle(string name) {

        return G6_bundle.mResources[name];
    }

    private void cleanall()
    {
        // Depths 0 to 8 cover every depth constant above.
        for (int i = 0; i < 9; i++)
        {
            lwf.rootMovie.DetachMovie(i);
        }
    }

    private void SetLoader()
    {
        // The first callback returns LWF data bytes from a TextAsset and the second returns a
        // Texture2D; both are looked up by name in G6_bundle.mResources.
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
