/*
 * Joins the pairs as key=value separated by ampersands, in dictionary order, inserting keys and
 * values as given, for example a=1&b=2.
 */
using System.Collections.Generic;

public class QueryString
{
	public static string ToString( Dictionary<string,string> data ){
		List<string> plist = new List<string>();
		foreach( KeyValuePair<string,string> p in data ){
			plist.Add( string.Format("{0}={1}", p.Key, p.Value ));
		}
		return string.Join( "&", plist.ToArray() );
	}
}
