/*
 * Stories tab toggle. GridRePosition runs first either way. Checking shows the menu at the origin
 * and full scale, makes the banner opaque, resets the scroll bar and sets NowFocus to 2.
 * Unchecking squashes the menu's y scale and moves it 2000 units aside.
 */
using UnityEngine;
using CasualLib;
using MiniJSON;

public class UIStoriesTab : GameBehaviour {

	UIStoriesMenu storiesMenu{
		get{	return cache.FetchScene<UIStoriesMenu>("storiesMenu");	}
	}
    UILobbyScrollBarControler scrollBarControler{
        get{	return cache.FetchScene<UILobbyScrollBarControler>("scrollBarControler");	}
    }
	UIBanner banner{
        get{	return cache.FetchScene<UIBanner>("banner");	}
    }


	private void OnCheckChange( bool mChecked ) {
		storiesMenu.GridRePosition();
		
		if( mChecked ) {
            banner.GetComponent<UIPanel>().alpha = 1f;

            storiesMenu.transform.localScale = new Vector3( 1f, 1f, 1f );
			storiesMenu.transform.localPosition = new Vector3( 0f, 0f, 0f );
			scrollBarControler.ScrollBar.scrollValue = 0f;

			UIAniControl.NowFocus = 2;
		} else {
			storiesMenu.transform.localScale = new Vector3( 1f, 0.0001f, 1f );
			storiesMenu.transform.localPosition = new Vector3( 2000f,0f,0f );
		}
	}
}
