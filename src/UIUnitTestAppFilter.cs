/*
 * Debug panel whose Lock and unLock buttons turn ChildLock on and off, while Launch only logs,
 * plus a label showing the last log string received.
 */
using UnityEngine;

public class UIUnitTestAppFilter : UIUnitTestBase
{
	private string applog;
    public override void OnGUILayout()
    {
        GUILayoutOption[] layoutOptions = new GUILayoutOption[] { GUILayout.Width(200f), GUILayout.Height(100f) };
		GUILayout.BeginVertical("Box");

        GUILayout.Label("APPFILTER ...");
		GUILayout.BeginHorizontal();

		if (GUILayout.Button("Launch", layoutOptions))
		{
            Debug.Log("~~~~~~~~");
		}
       
        if (GUILayout.Button("Lock", layoutOptions))
		{
            Debug.Log("~~~~~~~~");
            ChildLock.Enable();
		}

        if (GUILayout.Button("unLock", layoutOptions))
		{
            Debug.Log("~~~~~~~~");
            ChildLock.Disable();
		}

        GUILayout.EndHorizontal();
		GUILayout.EndVertical();

        // applog stays null until Applogback sets it, and is drawn below the button row.
        GUILayout.Label(applog);
        
    }
    
    void Applogback(string log)
    {
        applog=log;
    }

    
}
