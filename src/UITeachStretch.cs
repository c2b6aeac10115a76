/*
 * Sets the UIStretch on the same object to fill a 5:8 frame keeping its ratio on Android, and to
 * fit inside a 3:4 frame elsewhere.
 */
using UnityEngine;

[RequireComponent(typeof(UIStretch))]
public class UITeachStretch : MonoBehaviour 
{

    UIStretch stretchCache;

    /// <summary>
    /// Fetches the required UIStretch once and caches it.
    /// </summary>
    UIStretch stretch
    {
        get 
        {
            if (stretchCache == null)
            {
                stretchCache = GetComponent<UIStretch>();
            }

            return stretchCache;
        }
    }

	void Start () 
    {
	    if (Application.platform == RuntimePlatform.Android)
        {
            stretch.style = UIStretch.Style.FillKeepingRatio;
            stretch.initialSize = new Vector2(5, 8);
        }
        else
        {
            stretch.style = UIStretch.Style.FitInternalKeepingRatio;
            stretch.initialSize = new Vector2(3, 4);
        }
	}
}
