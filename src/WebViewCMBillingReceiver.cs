/*
 * Takes the page's China Mobile payment (OnReceiveCMBillingNotify?BillingIndex=..&OrderId=..): it
 * pays through MeltaToBilling and, once paid, hands the order on
 * as OnReceiveCMBillingFinishRecharge(orderId) to its GameObject, where the recharge screens check it.
 */
using UnityEngine;

public class WebViewCMBillingReceiver : MonoBehaviour
{
	void OnReceiveCMBillingNotify(UniWebViewMessage message)
	{
		MeltaToBilling billing = GetComponent<MeltaToBilling>();
		if (billing == null) {
			billing = gameObject.AddComponent<MeltaToBilling>();
			billing.OnSuccess += orderId => SendMessage("OnReceiveCMBillingFinishRecharge", orderId);
		}
		if (!message.args.TryGetValue("BillingIndex", out billing.BillingIndex) || !message.args.TryGetValue("OrderId", out billing.OrderId)) {
			return;
		}
		billing.DoBilling();
	}
}
