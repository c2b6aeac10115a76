/*
 * Keeps one static store of cookie collections, keyed by URL host, so requests to the same host
 * share cookies whatever their path, scheme or port. The HTTP implementations read from it through
 * GetCookieHeader before sending and write to it through SetCookies after a response. ClearCookies
 * and DelCookies drop all hosts or one host. It also offers small helpers: turning cookies into a
 * JSON object of unescaped values, a reachability check, and a simple query-string parser.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Net;

/// <summary>
/// CWebCommon records global cookies. Used for both C# and js.
/// </summary>
public class CWebCommon {

    /// <summary>
    /// Maps a host name to its cookies. The first collection stored for a host becomes the object
    /// that later collections are added into.
    /// </summary>
    static Dictionary<string, CookieCollection> m_mapCookies = new Dictionary<string,CookieCollection>();

    public static void ClearCookies() {
        m_mapCookies.Clear();
    }

	public static CookieCollection GetCookies( string url ) {
		// Looks up by Uri.Host only, so a malformed url throws UriFormatException here.
		string host = new Uri( url ).Host;
		if( m_mapCookies.ContainsKey( host ) ) {
			return m_mapCookies[host];
		} else {
			// Null, not an empty collection, means the host has no cookies.
			return null;
		}
	}

    /// <summary>
    /// Builds a Cookie header value from name=value pairs joined by "; ". For example, cookies a=1
    /// and b=2 give "a=1; b=2". Values are used as stored, with no escaping. It returns an empty
    /// string, never null, when there are no cookies, and callers compare against that.
    /// </summary>
    public static string GetCookieHeader( string url ) {
        var cookies = GetCookies( url );
        if( cookies != null ) {
            List<string> cookieList = new List<string>();
            foreach( Cookie cookie in cookies ) {
                cookieList.Add( string.Format( "{0}={1}", cookie.Name, cookie.Value ) );
            }
            return string.Join( "; ", cookieList.ToArray() );
        } else {
            return string.Empty;
        }
    }
	
	public static void SetCookies( string url, CookieCollection cookie ) {
		if( cookie == null ) return;
		string host = new Uri( url ).Host;
		if( m_mapCookies.ContainsKey( host ) ) {
			m_mapCookies[host].Add( cookie );
		} else {
			// The caller's collection itself is stored, so later merges for this host change that
			// same object.
			m_mapCookies[host] = cookie;
		}
	}
	
	public static void DelCookies( string url ) {
		m_mapCookies.Remove( new Uri( url ).Host );
	}

    /// <summary>
    /// Cookies to json.
    /// </summary>
    public static string CookesToJson( CookieCollection cookies ) {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        foreach( Cookie cookie in cookies ) {
            // A later cookie with a repeated name overwrites an earlier one, and each value is
            // URL-unescaped, so a stored "a%20b" becomes "a b" in the JSON.
            dict[cookie.Name] = WWW.UnEscapeURL( cookie.Value );
        }
        return MiniJSON.Json.Serialize( dict );
    }

    public static bool IsConnectedToInternet {
        get {
            // Only NotReachable gives false. This reports the kind of network available, not
            // whether any host answers.
            return Application.internetReachability != NetworkReachability.NotReachable;
        }
    }

    public static Dictionary<string, string> ParseUrlQueryString( string url ) {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        try {
            // Needs an absolute url; a relative or malformed one throws inside the try, is logged,
            // and yields an empty dictionary.
            string[] querys = new Uri( url ).Query.TrimStart( '?' ).Split( '&' );
            foreach( string query in querys ) {
                string[] kv = query.Split( '=' );
                // Pairs without exactly one '=' are dropped, so "a=1&b&c=x=y" keeps only a. Values
                // are not unescaped, and a repeated key keeps its last value.
                if( kv.Length == 2 ) {
                    dict[kv[0]] = kv[1];
                }
            }
        } catch( Exception e ) {
            UnityEngine.Debug.Log( e.Message );
        }
        return dict;
    }

    public static string GetUrlQueryValue( string url, string key ) {
        var dict = ParseUrlQueryString( url );
        // Returns an empty string both for a missing key and for a key with an empty value.
        return dict.ContainsKey( key ) ? dict[key] : string.Empty;
    }
}
