/*
 * Takes the parent's settings from the page. OnReceiveParentSettingNotify carries them as arguments
 * (for example clientparentlock=0, wifionly=1, movieres=h, clientcommonsetting={json}), which go to
 * ParentSetting.Set. OnReceiveHomeLockNotify?Enable=1|0 turns the phone's home-key child lock on
 * or off.
 */
using MiniJSON;
using UnityEngine;

public class WebViewParentSettingReceiver : MonoBehaviour
{
	void OnReceiveParentSettingNotify(UniWebViewMessage message)
	{
		ParentSetting.Set(Json.Serialize(message.args));
	}

	void OnReceiveHomeLockNotify(UniWebViewMessage message)
	{
		string enable;
		if (message.args.TryGetValue("Enable", out enable) && enable == "1") {
			ChildLock.Enable();
		} else {
			ChildLock.Disable();
		}
	}
}
