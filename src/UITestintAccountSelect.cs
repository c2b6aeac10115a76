/*
 * Test button that plays the star animation under the UI root of UIAccountSelect, keeping the
 * prefab's local transform.
 */
using UnityEngine;

public class UITestintAccountSelect : MonoBehaviour {	

    public void OnAddStarAniClick()
    {
        var go = Instantiate(Resources.Load("AddStarAni")) as GameObject;
        go.transform.SetParent(NGUITools.GetRoot(FindObjectOfType<UIAccountSelect>().gameObject).transform, false);
        go.GetComponent<AnimationStar>().AddStarAni(36, true);        
    }
}
