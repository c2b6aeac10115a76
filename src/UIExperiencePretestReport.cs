/*
 * Shows a pretest page in a web view locked to portrait. Start opens the parent setup URL when the
 * quiz flow skips the experience pretest, and the report URL otherwise. It also hands login
 * success to Teleportation.Goto with AccountSelect. Once OnReceiveLobbyGameNotify has run,
 * destroying this object switches the screen back to landscape only.
 */
using UnityEngine;
using System.Collections;
using CasualLib;
using System.Collections.Generic;

[RequireComponent(typeof(UIWebBrowser))]
[RequireComponent(typeof(WebViewLoginSuccessReceiver))]
[RequireComponent(typeof(WebViewLobbyGameNotify))]
public class UIExperiencePretestReport : MonoBehaviour {

	bool mIsGotoGuiz = false;

	UIWebBrowser _webView;
	UIWebBrowser webView {
		get {
			if (_webView == null) {
				_webView = GetComponent<UIWebBrowser>();
			}
			return _webView;
		}
	}

	WebViewLoginSuccessReceiver _loginReceiver;
	WebViewLoginSuccessReceiver loginReceiver {
		get {
			if (_loginReceiver == null) {
				_loginReceiver = GetComponent<WebViewLoginSuccessReceiver>();
			}
			return _loginReceiver;
		}
	}

	void OnDestroy()
	{
		if (mIsGotoGuiz) {
			ScreenOrientationController.LandscapeAndOnlyLandscape();
		}
	}

	void Start () {
		webView.Setup.IsWebViewShouldClose = false;
		ScreenOrientationController.PortraitAndOnlyPortrait();
		loginReceiver.AfterReceived += AfterReceivedLoginSuccess;
		if (QuizSaveData.flowControl == QuizFlowControl.SkipExperiencePretest) {
			webView.OpenUrl(MainServer.PretestParentSetupUrl);
		} else {
			webView.OpenUrl(MainServer.PretestReportUrl);
		}
	}

	IEnumerator OnReceiveLobbyGameNotify(UniWebViewMessage message)
	{
		// The flag is set one frame after the call, and OnDestroy restores landscape only once it
		// is set.
		yield return null;
		mIsGotoGuiz = true;
	}

	void AfterReceivedLoginSuccess()
	{
		Teleportation.Goto("AccountSelect");
	}
}
