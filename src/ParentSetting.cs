/*
 * Stores parent-controlled settings from a JSON object in a shared dictionary and answers
 * questions from it: play-time limit, buy lock, wifi-only and movie resolution. Top-level keys are
 * lowercased on Set, while nested settings are parsed again from their string values and their
 * keys are matched exactly. Per-child settings apply only when clientpersonalize is "1". Otherwise
 * the common setting is used, and then a fixed default.
 */
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

public class ParentSetting
{
	static public Dictionary<string, string> Setup = new Dictionary<string, string>();
	static public void Set(string content)
	{
		Dictionary<string, object> PreYing = Json.Deserialize(content) as Dictionary<string, object>;
		foreach(KeyValuePair<string, object> _kvp in PreYing)
		{
			var value = string.Empty;
			// Values are stored as strings, with null becoming empty. Later calls overwrite keys
			// that are already present.
			if(_kvp.Value != null) value = _kvp.Value.ToString();

			var key = _kvp.Key.ToLower();
			if(Setup.ContainsKey(key)) {Setup[key] = value;} 
			else {Setup.Add(key, value);}
		}
	}

	/// <summary>
	/// For example, with clientpersonalize "1" and an entry whose MemberID matches the saved cid
	/// and holds ClientPlayTimeLimit 10, the result is "10". A child without that key falls through
	/// to the common setting, and "5" is the last default.
	/// </summary>
	static public string LimitTime(){
		
		if(ParentSetting.IsClientPersonalize()){
			string currentCid = PlayerPrefs.GetString("cid");
			Dictionary<string, object > PersonalSettings = ParentSetting.ClientPersonalSettings(currentCid);
			
			if(PersonalSettings.ContainsKey("ClientPlayTimeLimit")){
				return PersonalSettings["ClientPlayTimeLimit"].ToString();
			}
		}

		Dictionary<string, object > IndividualSettings = ParentSetting.ClientCommonSetting();

		if(IndividualSettings.ContainsKey("ClientPlayTimeLimit")){
			return IndividualSettings["ClientPlayTimeLimit"].ToString();
		}

		return "5";
	}

	static public bool IsBuyLock(){
		
		if(ParentSetting.IsClientPersonalize()){
			string currentCid = PlayerPrefs.GetString("cid");
			Dictionary<string, object > PersonalSettings = ParentSetting.ClientPersonalSettings(currentCid);
			
			if(PersonalSettings.ContainsKey("ClientBuyLock")){
				return PersonalSettings["ClientBuyLock"].ToString() == "1";
			}
		}
		
		Dictionary<string, object > IndividualSettings = ParentSetting.ClientCommonSetting();
		
		if(IndividualSettings.ContainsKey("ClientBuyLock")){
			return IndividualSettings["ClientBuyLock"].ToString() == "1";
		}
		
		return false;
	}

	static public bool IsClientPersonalize(){
		return (Setup.ContainsKey("clientpersonalize") && Setup["clientpersonalize"] == "1");
	}

	static public Dictionary<string, object > ClientCommonSetting(){
		if(Setup.ContainsKey("clientcommonsetting") && !string.IsNullOrEmpty(Setup["clientcommonsetting"])){
			// The stored value is parsed as JSON text; anything that does not parse to an object
			// gives null from the cast.
			return Json.Deserialize(Setup["clientcommonsetting"]) as Dictionary<string, object>;
		}
		return new Dictionary<string, object>();
	}

	static public Dictionary<string, object > ClientPersonalSettings(string cid){
		if(Setup.ContainsKey("clientpersonalsettings") && !string.IsNullOrEmpty(Setup["clientpersonalsettings"])){
			List<object> SettingList = Json.Deserialize(Setup["clientpersonalsettings"]) as List<object>;
			foreach(object element in SettingList){
				Dictionary<string, object > e = element as Dictionary<string, object>;

				// The first element whose MemberID text equals cid wins. If its PersonalSetting is
				// not an object, an empty dictionary is returned.
				if(e.ContainsKey("MemberID") && e["MemberID"].ToString() == cid){
					return e["PersonalSetting"] as Dictionary<string, object> ?? new Dictionary<string, object>();
				}
			}
		}
		return new Dictionary<string, object>();
	}

	static public bool IsWifiOnly()
	{
		return Setup.ContainsKey("wifionly") && Setup["wifionly"] == "1";
	}

	static public string MovieResolutionMark(){
		if(Setup.ContainsKey("movieres") && !string.IsNullOrEmpty(Setup["movieres"]))
		{
			return Setup["movieres"].ToLower();
		}

		return "s";
	}
}
