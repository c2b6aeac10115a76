using UnityEngine;

/// <summary>
/// SetRechargerCheckUrl has an empty body, so the URL is ignored.
/// </summary>
public class IosRecharger {
	public static void SetRechargerCheckUrl(string url){

	}
}
