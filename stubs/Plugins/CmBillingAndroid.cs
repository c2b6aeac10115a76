// Stand-in for China Mobile's billing SDK (CmBillingAndroid): nothing is ever paid.
using UnityEngine;

public class CmBillingAndroid
{
	static CmBillingAndroid mInstance;

	public static CmBillingAndroid Instance { get { return mInstance ?? (mInstance = new CmBillingAndroid()); } }

	public void InitializeApp()
	{
	}

	public void InitializeApp(string appName, string cpName, string servicePhone, string cpId, string gameObject, string method)
	{
	}

	// the SDK answers "billingIndex|code" (1 paid, 2 failed, 3 cancelled); here it is always failed
	public void DoBilling(bool useSms, bool isRepeated, string billingIndex, string cpParam, string gameObject, string method)
	{
		var go = GameObject.Find(gameObject);
		if (go != null) go.SendMessage(method, billingIndex + "|2", SendMessageOptions.DontRequireReceiver);
	}

	// the SDK's own exit dialog, answered yes
	public void ExitWithUI()
	{
		Application.Quit();
	}
}
