/*
 * Fades a back-to-top button in once the scroll bar passes 0.1, and fades it out again at 0.1 or
 * below. Clicking the button scrolls back to 0 over 0.2 seconds.
 */
using UnityEngine;

public class UILobbyScrollBarControler : MonoBehaviour
{
	public GameObject TopButton;
	public UIScrollBar ScrollBar;
	public TweenAlpha BtnTweenAlpha;
	/// <summary>
	/// True while a fade runs; Update starts no new fade until the onFinished callback clears it.
	/// </summary>
	bool tweening = false;

	void Start()
	{

	}

	void Update()
	{
		if (ScrollBar.scrollValue > 0.1f) { //開始做動畫
			if (tweening == false) {
				if (TopButton.activeSelf == false) {
					ShowTopButton();
				}
			}
		} else {
			if (tweening == false) {
				if (TopButton.activeSelf) {
					HideTopButton();
				}
			}
		}
	}

	void ShowTopButton()
	{
		tweening = true;
		BtnTweenAlpha.onFinished = (UITweener a) => {
			tweening = false;
		};
		BtnTweenAlpha.from = 0.0f;
		BtnTweenAlpha.to = 1.0f;
		BtnTweenAlpha.Reset();
		BtnTweenAlpha.Play(true);
		TopButton.SetActive(true);
	}

	void HideTopButton()
	{
		tweening = true;
		BtnTweenAlpha.onFinished = (UITweener a) => {
			// The button is turned off only after the fade-out ends, so it stays visible while it
			// fades.
			TopButton.SetActive(false);
			tweening = false;
		};
		BtnTweenAlpha.from = 1.0f;
		BtnTweenAlpha.to = 0.0f;
		BtnTweenAlpha.Reset();
		BtnTweenAlpha.Play(true);
	}

	public void OnTopBtnClick()
	{
		TweenScrollValue.Begin(ScrollBar.gameObject, 0.2f, 0);
	}
}
