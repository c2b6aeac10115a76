/*
 * The lobby's calls to the main server's services: the JSON request goes as the form field "params"
 * to MainServer.Url + the service name, with the connecting spinner and the manual retry box; the
 * reply's JSON comes back in a CWebServiceResult.
 */
using System;
using CasualLib;

namespace WebService
{
	public class CWebServiceResult
	{
		public bool IsError;
		public CJsonValue jsonValue;
	}

	public static class CWebService
	{
		public static void RequestWithConnectUI(string serviceName, string postJson, bool isUsedCache, Action<CWebServiceResult> callBack)
		{
			var loader = WwwTextLoader.Create();
			loader.Setup.BaseUrl = MainServer.Url + serviceName;
			loader.Setup.Post.Add("params", postJson);
			loader.Setup.IsUsedMemoryCache = isUsedCache;
			loader.SetLoadingSpinner(new WwwLoadingSpinner());
			loader.AddExceptionHandler<UIWwwLoaderManualRetry>();
			loader.OnLoadedFinish += (string text) => {
				callBack(new CWebServiceResult { IsError = MiniJSON.Json.Deserialize(text) == null, jsonValue = new CJsonValue(text) });
			};
			loader.Ready();
		}
	}
}
