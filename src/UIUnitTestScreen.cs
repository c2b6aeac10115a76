/*
 * Debug panel with buttons to switch to landscape or portrait, and a row of labels reporting the
 * current orientation and screen sizes.
 */
using UnityEngine;

public class UIUnitTestScreen : UIUnitTestBase
{
    public override void OnGUILayout()
    {
        GUILayout.BeginVertical("Box");

        GUILayout.BeginHorizontal();
        if (GUILayout.Button("Landscape", GUILayoutDefine.Options))
        {
            ScreenOrientationController.Landscape();
        }
        if (GUILayout.Button("Portrait", GUILayoutDefine.Options))
        {
            ScreenOrientationController.Portrait();
        }
        GUILayout.EndHorizontal();

        GUILayout.EndVertical();



        GUILayout.BeginVertical("Box");
        GUILayout.Label("Screen result...");


        GUILayout.BeginHorizontal();

        // Shows the device's physical orientation, then the orientation the screen uses.
        GUILayout.Label(Input.deviceOrientation.ToString());

        GUILayout.Label(Screen.orientation.ToString());

        
		// Display resolution comes first as height then width, followed by the screen's own
		// height, width and dpi.
		GUILayout.Label(Screen.currentResolution.height.ToString());
		GUILayout.Label(Screen.currentResolution.width.ToString());

        GUILayout.Label(Screen.height.ToString());
        GUILayout.Label(Screen.width.ToString());
        GUILayout.Label(Screen.dpi.ToString());

        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }
}
