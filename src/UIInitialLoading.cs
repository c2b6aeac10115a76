/*
 * At start, locks portrait orientation and chooses the first screen by UITeach.IsReaded().
 */
using UnityEngine;

public class UIInitialLoading : MonoBehaviour {

	void Start () 
    {
        ScreenOrientationController.PortraitAndOnlyPortrait();
        
        // True creates a LoginFlow object carrying UILoginFlow; false instantiates the UITecth
        // resource.
        if (UITeach.IsReaded())
        {
            GameObject loginFlowGO = new GameObject("LoginFlow");
            UILoginFlow loginFlow = loginFlowGO.AddComponent<UILoginFlow>();
        }
        else
        {
            Object.Instantiate(Resources.Load("UITecth"));
        }
	}
}
