/*
 * Debug panel that opens the community camera or album flow, each press creating a new photo taker
 * set to width 150.
 */
using UnityEngine;

public class UIUnitTestCamerist : UIUnitTestBase
{
    public override void OnGUILayout()
    {
        if (GUILayout.Button("Open Camera", GUILayoutDefine.Options))
        {
            OpenCommunityCamera();
        }
        
        if (GUILayout.Button("Open Album", GUILayoutDefine.Options))
        {
            OpenCommunityAlbum();
        }

    }

	//Community camera
	private void OpenCommunityCamera()
	{
		AndroidCommunityPhotoTaker instance = new AndroidCommunityPhotoTaker();
		// The taker is configured before its flow starts, and each button builds its own instead
		// of sharing one.
		instance.setWidthSize(150);
		instance.StartCameristFlow();
	}

	//Community Album
	private void OpenCommunityAlbum()
	{
		AndroidCommunityPhotoTaker instance = new AndroidCommunityPhotoTaker();
		instance.setWidthSize(150);
		instance.StartAlbumFlow();
	}
}
