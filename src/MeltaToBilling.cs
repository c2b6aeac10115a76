/*
 * Runs one purchase for OrderId and BillingIndex. DoBilling logs the request to MainServer and
 * asks CmBillingAndroid to bill, and the result comes back to OnBillingResult. The result is
 * logged and parsed as "index|code", and a matching index raises OnSuccess, OnFail or OnCancel.
 * Mock mode skips the SDK and posts to a mock endpoint instead.
 */
using System;
using CasualLib;
using UnityEngine;

public class MeltaToBilling : MonoBehaviour
{
	
	public event Action<string> OnSuccess;

	public event Action OnCancel;

	public event Action OnFail;
	
	public bool IsMockMode;
	public string OrderId;
	public string BillingIndex;
	
	
	public void DoBilling()
	{
		if (IsMockMode)
		{
			DoMockBilling();
			return;
		}
		WebLoader<WwwTextLoader, string, WebLoaderPoolProxy> loader = WebLoader<WwwTextLoader, string, WebLoaderPoolProxy>.Create();
		loader.Setup.BaseUrl = MainServer.LogMeltaToBillingRequest;
		loader.Setup.Post.Add("BillingIndex", BillingIndex);
		loader.Setup.Post.Add("OrderId", OrderId);
		// The log request has no finish handler, and billing does not wait for it.
		loader.Load();
		
		
		// Passes this object's name and the handler's method name; OnBillingResult has no other
		// caller here.
		CmBillingAndroid.Instance.DoBilling(true, true, BillingIndex, OrderId, name, "OnBillingResult");
	}
	
	private void OnBillingResult(string result)
	{
		WebLoader<WwwTextLoader, string, WebLoaderPoolProxy> loader = WebLoader<WwwTextLoader, string, WebLoaderPoolProxy>.Create();
		loader.Setup.BaseUrl = MainServer.LogMeltaToBillingResponse;
		loader.Setup.Post.Add("Result", result);
		loader.Load();
		
		Debug.Log("BillingResult="+ result);
		// For example, "5|1" with BillingIndex "5" raises OnSuccess(OrderId). Another index, or a
		// code other than 1, 2 or 3, raises nothing. A matching index with no '|' throws at
		// tmp[1].
		string[] tmp = result.Split ('|');
		if (tmp [0] == BillingIndex)
		{
			if ("1" == tmp [1])
			{
				//支付成功,开始兑换物品
				if (OnSuccess != null) OnSuccess(OrderId);
			}
			else if ("2" == tmp [1])
			{
				//支付失败
				if (OnFail != null) OnFail();
			}
			else if ("3" == tmp [1])
			{
				//用户取消支付,兑换失败
				if (OnCancel != null) OnCancel();
			}
		}
	}
	
	
	
	
	private void DoMockBilling()
	{
		var loader = WebLoader<WwwTextLoader, string, WebLoaderPoolProxy>.Create();
		loader.Setup.BaseUrl = OauthServer.MockOauthBilling;
		loader.Setup.Post.Add("cpParam", OrderId);
		loader.OnLoadedFinish += OnMockBillingResult;
		loader.Ready();
	}
	
	private void OnMockBillingResult(string result)
	{
		// Any completed mock response counts as success; its content is ignored.
		if (OnSuccess != null) OnSuccess(OrderId);
	}
}
