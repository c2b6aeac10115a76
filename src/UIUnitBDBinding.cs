/*
 * Debug panel with Start and Stop buttons that log a line and then start or stop Android push
 * binding.
 */
using UnityEngine;

public class UIUnitBDBinding : UIUnitTestBase
{
  
	public override void OnGUILayout ()
	{
		// Each button gets a fixed 200 by 100 size.
		GUILayoutOption[] layoutOptions = new GUILayoutOption[] { GUILayout.Width(200f), GUILayout.Height(100f) };

		GUILayout.BeginVertical("Box");
        GUILayout.Label("BINDING ...");        

        
        GUILayout.BeginHorizontal();


        if (GUILayout.Button("Start", layoutOptions))
		{
                Debug.Log("start binding");
                AndroidBaiduPushSetup.StartBinding();
        }


        if (GUILayout.Button("Stop", layoutOptions))
        {
            Debug.Log("stop binding");
            AndroidBaiduPushSetup.StopBinding();
        }

		
        GUILayout.EndHorizontal();



		GUILayout.EndVertical();
	}
   
	void cookieback(string cookie)
	{
        Debug.Log("callback is ~~~~~~~~"+cookie);
	}


}
