/*
 * Styles a gift box by day. For example, with NowDay 3, box 3 starts its scale tween, boxes 1 and
 * 2 dim to half alpha, and later boxes hide their sprite.
 */
using UnityEngine;

public class UILoginRewardGiftBox : MonoBehaviour
{
	
	public int DefineDay;
	public int NowDay;
	
	public void Prepare()
	{
		if (DefineDay == NowDay) {
			GetComponentInChildren<TweenScale>().enabled = true;
		} else if (DefineDay < NowDay) {
			GetComponent<UIPanel>().alpha = 0.5f;			
		} else if (DefineDay > NowDay) {
			GetComponentInChildren<TweenScale>().GetComponent<UISprite>().enabled = false;
		}		
	}
}
