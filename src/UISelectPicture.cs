/*
 * Picture-source popup. The album, camera and default buttons forward to the sibling PhotoManager
 * and close the popup once the button's color tween finishes. Cancel shrinks the Window before
 * closing.
 */
using UnityEngine;

public class UISelectPicture : MonoBehaviour 
{
    public UIButtonMessage AlbumButton;
    public UIButtonMessage CameraButton;
    public UILabel TitleLabel;
    public UILabel AlbumLabel;
    public UILabel CameraLabel;
    public UILabel DefaultLabel;
    public GameObject Window;

    private PhotoManager _photoManager;
    // Use this for initialization
	void Start () 
    {
        // PhotoManager must be a sibling under the same parent, found by its name.
        _photoManager = transform.parent.FindChild("PhotoManager").gameObject.GetComponent<PhotoManager>();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    private void OnAlbumButtonClick(GameObject button)
    {
        _photoManager.OpenAlbumBackground();

        // Destroying waits for the press color tween, so the button feedback finishes before the
        // popup disappears.
        button.GetComponent<UIButton>().tweenTarget.GetComponent<TweenColor>().onFinished = delegate(UITweener tweener)
        {
            Destroy(gameObject);
        };
    }

    private void OnCameraButtonClick(GameObject button)
    {
        _photoManager.OpenCameraBackground();

        button.GetComponent<UIButton>().tweenTarget.GetComponent<TweenColor>().onFinished = delegate(UITweener tweener)
        {
            Destroy(gameObject);
        };
    }

    private void OnDefaultButtonClick(GameObject button)
    {
        _photoManager.SetDefaultBackground();
        
        button.GetComponent<UIButton>().tweenTarget.GetComponent<TweenColor>().onFinished = delegate(UITweener tweener)
        {
            Destroy(gameObject);
        };
    }    

    private void OnCancelClick()
    {
        // Shrinks the window to near zero over 0.3 s; the popup is destroyed when the scale tween
        // on Window ends.
        TweenScale.Begin(transform.FindChild("Window").gameObject, 0.3f, new Vector3(0.001f, 0.001f, 0.001f));
        Window.GetComponent<TweenScale>().onFinished = delegate(UITweener tweener)
        {
            OnClose();
        };
    }

    private void OnClose()
    {
        Destroy(gameObject);
    }
}
