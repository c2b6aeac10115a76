/*
 * Boots the app by registering three background themes and picking one at random. It also
 * configures the Android plugins and locks the screen to portrait if the orientation is still
 * unknown. Start then sets the store channel, waits out the splash and plays the intro movie. It
 * hands over to UISelectServer, which sets up the servers and checks the app version.
 */
using System.Collections;
using CasualLib;
using LitJson;
using UnityEngine;

public class UIOpening : MonoBehaviour
{

    AndroidJavaClass ajc;

    private void Awake()
    {
        Application.targetFrameRate = 60;


        UISuitSetup setup = new UISuitSetup();
        setup.SetAccountSelectBackground("account_select_background1");
        setup.SetLobbyBackground("lobby_background1");
        setup.AddSuit();

        UISuitSetup setup2 = new UISuitSetup();
        setup2.SetAccountSelectBackground("account_select_background2");
        setup2.SetLobbyBackground("lobby_background2");
        setup2.AddSuit();

        UISuitSetup setup3 = new UISuitSetup();
        setup3.SetAccountSelectBackground("account_select_background3");
        setup3.SetLobbyBackground("lobby_background3");
        setup3.AddSuit();


        // RandomSelect must run after all three AddSuit calls so every theme can be picked;
        // UISuit.FileName below then reads the chosen theme.
        UISuit.RandomSelect();

        ajc = new AndroidJavaClass("com.onevcat.uniwebview.AndroidPlugin");
        AndroidHttpLoaderSetup.SetTimeout(60);
        AndroidCommonSetup.SetMd5FileSystemPathBase(Application.persistentDataPath);
        AndroidBackground.SetDefaultName(UISuit.FileName("LobbyBackground"));

        AndroidCommonSetup.SetDebugMode(ReleaseStore.IsDev());


        if (ScreenOrientationController.IsUnknown())
        {
            ScreenOrientationController.PortraitAndOnlyPortrait();
        }
    }

    private IEnumerator Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            ajc.CallStatic("SetChannel", ReleaseStore.Source);
        }

        if (ReleaseStore.IsUseSplash())
        {
            yield return new WaitForSeconds(UISplash.StayTime);
        }

        if (!ReleaseStore.IsGansu())
        {
            // Playback pauses Unity until the movie ends or a touch cancels it, so ShowUI begins
            // only afterwards; Gansu builds skip the movie.
            Handheld.PlayFullScreenMovie("startmovie.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        StartCoroutine(ShowUI());
    }



    IEnumerator ShowUI()
    {

        yield return null;

        if (ReleaseStore.IsDev())
        {
            Instantiate(Resources.Load("Portal/UISelectServer"));
        }
        else
        {
            GameObject go = new GameObject("UISelectServer");
            UISelectServer s = go.AddComponent<UISelectServer>();
            // Non-dev builds skip the picker and go straight to the demo servers; Invoke calls the
            // private method by its name.
            s.Invoke("DemoServer", 0);
        }

    }




}
