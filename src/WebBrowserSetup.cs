/*
 * Flags set in the inspector and read by browsers through WebBrowserBase.Setup.
 */
using UnityEngine;

public class WebBrowserSetup : MonoBehaviour {
    public bool IsAutoShowWhenLoadComplete;
    public bool IsWebViewShouldClose = true;
}
