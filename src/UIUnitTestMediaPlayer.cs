/*
 * Debug panel that downloads a sample MP4 or MP3 with a resumable HTTP loader and plays the saved
 * file in the Android video player. Both download methods share the loader field, so at most one
 * download runs at a time, and a progress label shows while the loader exists.
 */
using System;
using UnityEngine;

public class UIUnitTestMediaPlayer : UIUnitTestBase
{
    private AndroidHttpMediaLoader loader = null;

    void Awake()
    {
        // Points SetMd5FileSystemPathBase at the persistent data folder before any download or
        // playback runs.
        AndroidCommonSetup.SetMd5FileSystemPathBase(Application.persistentDataPath);
    }

    public override void OnGUILayout()
    {
        if (GUILayout.Button("Download Mp4", GUILayoutDefine.Options))
        {
            DownloadMp4();
        }

        if (GUILayout.Button("Play Mp4", GUILayoutDefine.Options))
        {
            PlayMp4();
        }


        if (GUILayout.Button("Download Mp3", GUILayoutDefine.Options))
        {
            DownloadMp3();
        }

        if (GUILayout.Button("Play Mp3", GUILayoutDefine.Options))
        {
            PlayMp3();
        }

        if (loader != null)
        {
        	GUILayout.Label(string.Format("progress : {0}", loader.Progress()), GUILayoutDefine.Options);
        }
    }


    private void PlayMp4()
    {
		AndroidVideoPlayer instance = new AndroidVideoPlayer();
		instance.SetGameObjectName(gameObject.name);
		// Names this object and OnReceiveVideoPlayerNotify as the notification target; the empty
		// method below carries that name.
		instance.SetFunctionName("OnReceiveVideoPlayerNotify");
		// Uses the same file name that DownloadMp4 saves to.
		instance.SetVideo("s_1CL20001.mp4");
		instance.AddVideoList("s_1CL20001.mp4");
		instance.Open();
    }


    private void OnReceiveVideoPlayerNotify()
    {
    }

     private void DownloadMp4()
    {
        // A second press while a download runs does nothing, whether it is the MP4 or the MP3.
        if (loader == null)
        {
            loader = AndroidHttpLoader<AndroidHttpMediaLoader, AndroidJavaObject>.Create();
            loader.BaseUrl("http://192.168.1.140/s_1CL20001.mp4");
            loader.SaveFileName("s_1CL20001.mp4");
            loader.FileResume();
            loader.Load();
            loader.OnLoadedFinish += (AndroidJavaObject obj) => 
            {
                // On finish or error the loader object is destroyed and the field cleared, which
                // removes the progress label and allows a new download.
                Destroy(loader.gameObject);
                loader = null;
            };

            loader.OnExceptionHappen += (Exception obj) =>
            {
                Destroy(loader.gameObject);
                loader = null;
            };
        }
        
    }

    private void PlayMp3()
    {
		AndroidVideoPlayer instance = new AndroidVideoPlayer();
		instance.SetGameObjectName(gameObject.name);
		instance.SetFunctionName("OnReceiveVideoPlayerNotify");
		// Plays the name DownloadMp3 saves under, not the remote file name.
		instance.SetVideo("a.mp3");
		instance.AddVideoList("a.mp3");
		instance.Open();
    }

    private void DownloadMp3()
    {
        if (loader == null)
        {
            loader = AndroidHttpLoader<AndroidHttpMediaLoader, AndroidJavaObject>.Create();
            loader.BaseUrl("http://192.168.1.140/aaaa.mp3");
            loader.SaveFileName("a.mp3");
            loader.FileResume();
            loader.Load();
            loader.OnLoadedFinish += (AndroidJavaObject obj) => 
            {
                Destroy(loader.gameObject);
                loader = null;
            };

            loader.OnExceptionHappen += (Exception obj) =>
            {
                Destroy(loader.gameObject);
                loader = null;
            };
        }
        
    }
}
