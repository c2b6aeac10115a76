/*
 * Store tab toggle. In web-store builds a click opens UIChildStore and check changes are ignored.
 * Otherwise, checking the tab shows the store menu at the origin and full scale, hides the banner
 * through its alpha, resets the scroll bar and sets NowFocus to 4.
 */
using UnityEngine;
using CasualLib;

public class UIStoreTab : GameBehaviour
{

	UIStoreMenu storeMenu{
		get{	return cache.FetchScene<UIStoreMenu>("storeMenu");	}
	}
    UILobbyScrollBarControler scrollBarControler{
        get{	return cache.FetchScene<UILobbyScrollBarControler>("scrollBarControler");	}
    }
    UIBanner banner{
        get{ return cache.FetchScene<UIBanner>("banner"); }
    }

	private void OnTabClick(){
        if( ReleaseStore.IsWebStore() ) {
            UIChildStore.Show();
        }
	}

	private void OnCheckChange( bool mChecked ) {
        if( ReleaseStore.IsWebStore() ) {
            return;
        }

        storeMenu.GridRePosition();

        if( mChecked ) {
            banner.GetComponent<UIPanel>().alpha = 0.0f;

            storeMenu.transform.localScale = new Vector3( 1f, 1f, 1f );
            storeMenu.transform.localPosition = new Vector3( 0f, 0f, 0f );
            scrollBarControler.ScrollBar.scrollValue = 0f;

			UIAniControl.NowFocus = 4;
        } else {
            // Unchecking squashes the menu's y scale and moves it 2000 units to the side.
            storeMenu.transform.localScale = new Vector3( 1f, 0.0001f, 1f );
            storeMenu.transform.localPosition = new Vector3( 2000f,0f,0f );
        }
	}
}
