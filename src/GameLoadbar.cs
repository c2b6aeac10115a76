/*
 * Runs an LWF loading screen with a bar, a jumping character and a text movie attached to the root
 * movie. goframe moves the bar and the character to the frame for the current load progress. At
 * frame 100 it stops taking updates and lets the character play on from frame 101. testbearrun is
 * registered on the character movie; at its last frame it sends functionname to sendobject and
 * destroys this object's parent.
 */
using LWF;
using LWF.Internal;
using UnityEngine;
using LitJson;

public class GameLoadbar : LWFObject {
	private LWF.Movie loadingbar;
	private LWF.Movie loadingbear;
	private LWF.Movie loadingtxt;
	public GameObject sendobject;
	public string functionname;
	
	bool isgoing = true;
	public UILabel FirstTimeLabel;
	
	void Start () {
		FirstTimeLabel.gameObject.SetActive(false);
		LWFObject.SetLoader(null, null, null);
		// The loader is cleared before Load, so the movie is read from the given FreeGames/loading
		// paths.
		Load("FreeGames/loading/loading", "FreeGames/loading/", string.Empty, 0f, 1f, 0, null, true, null, null, null, null, null, null);
		loadingbar=lwf.rootMovie.AttachMovie("loading_Bar","loading_Bar",0);
		loadingbear=lwf.rootMovie.AttachMovie("loading_tajump","loading_tajump",2,false,null,null,null,testbearrun);
		loadingtxt=lwf.rootMovie.AttachMovie("loading_word","loading_word",1);
		loadingtxt.y=loadingtxt.y-50;
		loadingbear.Stop();
		loadingbar.Stop();
	}
	
	public void goframe(int frame){
		if(isgoing){
			loadingbar.GotoAndStop(frame);
			loadingbear.GotoAndStop(frame);
			// Frame 100 counts as fully loaded, and clearing isgoing makes any later calls
			// ignored.
			if (frame == 100) {
				
				isgoing =false;
				loadingbear.GotoAndPlay(101);
			}
		}
	}
	void testbearrun(Movie movie){
		if (movie.currentFrame==movie.totalFrames) {
			JsonData jsonActionDict = new JsonData();

			jsonActionDict["duration"]=string.Empty;
			jsonActionDict["wtfdfasd"]=string.Empty;
				jsonActionDict.ToJson();
			Debug.Log("dddddddddddddddddddddddddddddddddddddddddd");
			movie.GotoAndStop(movie.totalFrames-1);
			sendobject.SendMessage(functionname);
			Destroy(base.transform.parent.gameObject);
		}
	}
	
	public void ControlFirstTimeLabel(bool Con){
		FirstTimeLabel.gameObject.SetActive(Con);
	}
	
}
