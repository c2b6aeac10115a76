/*
 * Opens the add-child web page in portrait. When the page reports the back button, it raises
 * OnFinish and destroys itself, and OnDestroy returns the screen to landscape.
 */
using UnityEngine;

[RequireComponent(typeof(UIWebBrowser))]
public class UIAddChild : MonoBehaviour {

    public event System.Action OnFinish;    // 當用戶按下『返回』button 時會觸發, 用來關閉自身
    private UIWebBrowser mWebView;

    void Awake()
    {
        mWebView = GetComponent<UIWebBrowser>();
    }

    void OnDestroy()
    {
        ScreenOrientationController.LandscapeAndOnlyLandscape();
    }

	// Use this for initialization
	void Start () 
    {
        // 當此瀏覽器出現時柱要轉成直的, 在結束時會轉成橫的
        ScreenOrientationController.PortraitAndOnlyPortrait();
        this.mWebView.OpenUrl(MainServer.BuyChildUrl);
	}

    private void OnReceiveAddChildNotify(UniWebViewMessage message) // 按下de『返回』button 時會送出的訊息
    {
        // Subscribers run before the object is destroyed.
        if (this.OnFinish != null)
        {
            this.OnFinish();
        }
        Destroy(this.gameObject);
    }
}
