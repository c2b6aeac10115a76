/*
 * Shows a text toast. Message is copied to the label in Start, so it may be assigned after
 * creation, and a finished tween destroys the toast.
 */
using UnityEngine;

public class UIWwwLoaderToast : MonoBehaviour
{
    UILabel mlable = null;
    public string Message = "Message";

    void Awake()
    {
        mlable = GetComponentInChildren<UILabel>();
    }

	// Use this for initialization
	void Start () {
        mlable.text = Message;
	}

    void OnTweenFinished(UITweener tween)
    {
        GameObject.Destroy(gameObject);
    }
}
