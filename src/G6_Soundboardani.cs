/*
 * Start attaches the voice indicator movie and stops it. voiceplay resumes it and voicestop parks
 * it on frame 1, so both need Start to have run first.
 */
using UnityEngine;
using LWF;

public class G6_Soundboardani : LWFObject {
    LWF.Movie voiceani;
    void Start () {
        SetLoader(null, null, null);
        Load("FreeGames/UI_unity/UI_unity", "FreeGames/UI_unity/");
        voiceani = lwf.rootMovie.AttachMovie("UI_voiceani", "UI_voiceani", -1, false, null, null, null, null, null, null);
        voiceani.Stop();
    }

    public void voiceplay()
    {
        voiceani.Play();
    }
    public void voicestop()
    {
        voiceani.GotoAndStop(1);
    }

}
