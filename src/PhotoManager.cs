/*
 * Manages the player's background picture. It opens the album, camera or default choice window and
 * applies the result through Android plugins. The album and camera flows lock the screen to
 * landscape and give AndroidPhotoTaker this GameObject's name in background-cut mode. Choosing the
 * default resets the plugin background and then refreshes every UIBackground in the scene.
 */
using CasualLib;
using UnityEngine;
using UnityEngine.UI;

public class PhotoManager : MonoBehaviour 
{
	public static PhotoManager Instance
	{
		get 
		{
			// Each access searches the scene, and if none is found a new PhotoManager GameObject
			// is created, so callers always get an instance.
			var g_photoManger = FindObjectOfType(typeof(PhotoManager)) as PhotoManager;
			if(g_photoManger == null)
			{
				var obj = new GameObject("PhotoManager");
				g_photoManger = obj.AddComponent<PhotoManager>();
			}
			
			return g_photoManger;
		}
	}

	void Start()
	{
		QuizSaveData.InitialAll();	
	}
	
	public void SetDefaultBackground()
	{
		AndroidBackground.SetDefault();
		OnFinish();
	}
	
	public void OpenAlbumBackground()
	{
		ScreenOrientationController.LandscapeAndOnlyLandscape();
		var taker = new AndroidPhotoTaker();
		taker.SetGameObjectName(base.gameObject.name);
		taker.SetBackgroundCutMode();
		taker.StartAlbumFlow();
	}
	
	public void OpenCameraBackground()
	{
		ScreenOrientationController.LandscapeAndOnlyLandscape();
		var taker = new AndroidPhotoTaker();
		taker.SetGameObjectName(base.gameObject.name);
		taker.SetBackgroundCutMode();
		taker.StartCameristFlow();
	}
	
	public void OnSelectPicture()
	{
		GameObject uiMB = Daemon<CUITool>.Instance.OpenWindow("AssetBundle/Prefab/UISelectPicture", this.transform.parent.gameObject, CUITool.WindowType.WT_WINODW, Vector2.zero, Vector3.one);
		UISelectPicture uiSelectPicture = null;
		if(uiMB != null)
		{
			uiSelectPicture = uiMB.GetComponent<UISelectPicture>();
			if(uiSelectPicture != null)
			{
				uiSelectPicture.AlbumLabel.text = CommonData.UIContent(300001);
				uiSelectPicture.CameraLabel.text = CommonData.UIContent(300002);
				uiSelectPicture.DefaultLabel.text = CommonData.UIContent(300004);
			}
		}
	}
	
	void OnFinish()
	{
		// Every UIBackground in the scene is asked to redraw, so all of them show the new
		// background.
		var list = FindObjectsOfType<UIBackground>();
		foreach (var item in list)
		{
			item.Reflash();
		}
	}
}
