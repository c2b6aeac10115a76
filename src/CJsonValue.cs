using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

// <summary>
// CJsonValue.cs provides an enhanced query interface for json data.
// </summary>
//
// Usage:
//
// string data = "{ ""Queue"": { ""0"": { ""CookBook"": { ""Note"": null }, ""ID"": 1, ""Name"": ""炸蛋"", ""CookTime"": 10 } } }";
// CJsonValue json = new CJsonValue( data );
//
// 1. Non failure-exception query.
// Get a item with default value. Default value shall be specified for out of index or key absence.
// The return value will be cast dynamically to specified type if the original type is different.
// Use Get<T> instead if you want to query a list.
// e.g: json.Get<int>( "ID", -1 );
//
// 2. Low-level query.
// Use with JsonHelper.

public class CJsonValue {

    private string m_sJson;
    private object m_jsonObj;

    public CJsonValue() {
        m_sJson = "{}";
        m_jsonObj = MiniJSON.Json.Deserialize( m_sJson );
    }

    public CJsonValue( string sJson ) {
        m_sJson = sJson;
        m_jsonObj = MiniJSON.Json.Deserialize( m_sJson );
    }  

	static readonly List<object> defaultList = new List<object>();
	static readonly  Dictionary<string,object> defaultMap = new Dictionary<string, object>();

    public bool Contains( string key ) {
        var map = GetMap();
        return map.ContainsKey( key );
    }

    public T Get<T>( int index, T defaultValue ) {
        object value = _GetValue( index );
        return value == null ? defaultValue : Cast<T>( value ) ;
    }

    public T Get<T>( int index ) {
        return Cast<T>( _GetValue( index ) );
    }

    public T Get<T>( string key, T defaultValue ) {
        object value = _GetValue( key );
        return value == null ? defaultValue : Cast<T>( value );
    }

    public T Get<T>( string key ) {
        return Cast<T>( _GetValue( key ) );
    }

    public List<object> GetList() {
        return GetList( m_jsonObj );
    }

	// Returns an empty list if the given object is not a list.
	public static List<object> GetList( object jsonObj ) {
		return (jsonObj != null && jsonObj is List<object> )? jsonObj as List<object> : new List<object>();
    }

    public Dictionary<string, object> GetMap() {
        return GetMap( m_jsonObj );
    }

	// Returns an empty map if the given object is not a map.
	public static Dictionary<string, object> GetMap( object jsonObj ) {
		return (jsonObj != null && jsonObj is Dictionary<string, object>)? jsonObj as Dictionary<string, object> : new Dictionary<string, object>();
    }

    private object _GetValue( int index ) {
        var list = GetList();
        return index < list.Count ? list[index] : null;
    }

    private object _GetValue( string key ) {
        Dictionary<string, object> map = GetMap();
        return map.ContainsKey( key ) ? map[key] : null;
    }

    public object this[string key] {
        get {
            return _GetValue( key );
        }
    }

    private T Cast<T>( object obj ) {
        if( obj == null ) return default(T);
        switch( typeof(T).Name ) {
            case "Int32":
                return (T)(object)Convert.ToInt32( obj );
            case "Int64":
                return (T)(object)Convert.ToInt64( obj );
            case "Double":
                return (T)(object)Convert.ToDouble( obj );
            case "Single":
                return (T)(object)Convert.ToSingle( obj );
            case "Boolean":
                return (T)(object)Convert.ToBoolean( obj );
            case "String":
                return (T)(object)obj.ToString();
            default:
                return (T)obj;
        }
    }

    public override string ToString() {
        return m_sJson;
    }

    public string PrettyPrint() {
        return CJsonHelper.FormatJson( m_sJson );
    }
   
   
}

internal class CJsonHelper {
    const string INDENT_STRING = "    ";
    
    public static string FormatJson( string str ) {
        var obj = MiniJSON.Json.Deserialize( str );
        if( obj == null ) return str;
        
        str = MiniJSON.Json.Serialize( obj );
        int indentation = 0;
        bool quoted = false;
        StringBuilder sb = new StringBuilder();
        for( int i = 0; i < str.Length; i++ ) {
            char ch = str[i];
            switch( ch ) {
                case '{':
                case '[':
                    sb.Append( ch );					
                    if( !quoted ) {
                        sb.AppendLine();
						_AppendIndent( sb, ++indentation );
                    }
                    break;
                case '}':
                case ']':
                    if( !quoted ) {
                        sb.AppendLine();
						_AppendIndent( sb, --indentation );
                    }
					sb.Append( ch );
                    break;
                case '"':
                    sb.Append( ch );
                    bool escaped = false;
                    int index = i;
                 while( index > 0 && str[--index] == '\\' ) {
                        escaped = !escaped;
                    }
                    if( !escaped ) {
                        quoted = !quoted;
                    }
                    break;
                case ',':
                    sb.Append( ch );
                    if( !quoted ) {
                        sb.AppendLine();
						_AppendIndent( sb, indentation );
                    }
                    break;
                case ':':
                    sb.Append( ch );
                    if( !quoted ) {
                        sb.Append( " " );
                    }
                    break;
                default:
                    sb.Append( ch );
                    break;
            }
        }
        return sb.ToString();
    }

	private static void _AppendIndent( StringBuilder sb, int n ) {
		for( int i = 0; i < n; i++ ) {
			sb.Append( INDENT_STRING );
		}
	}

}
