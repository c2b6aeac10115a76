// Stand-in for MiniJSON: hands the work to System.Text.Json, with MiniJSON's shapes (Dictionary<string,object>, List<object>, long, double).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		// null for null or invalid text
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try
			{
				using (var doc = JsonDocument.Parse(json)) return Read(doc.RootElement);
			}
			catch (JsonException) { return null; }
		}

		static object Read(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var d = new Dictionary<string, object>();
					foreach (var p in e.EnumerateObject()) d[p.Name] = Read(p.Value);
					return d;
				case JsonValueKind.Array:
					var l = new List<object>();
					foreach (var x in e.EnumerateArray()) l.Add(Read(x));
					return l;
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number:
					long n;
					if (e.TryGetInt64(out n)) return n;
					return e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}

		public static string Serialize(object obj)
		{
			using (var ms = new MemoryStream())
			{
				// Utf8JsonWriter throws on NaN or infinite numbers and escapes non-ASCII text and
				// characters such as < and &, where MiniJSON writes NaN as text and leaves < and &
				// unescaped.
				using (var w = new Utf8JsonWriter(ms)) Write(w, obj);
				return Encoding.UTF8.GetString(ms.ToArray());
			}
		}

		static void Write(Utf8JsonWriter w, object v)
		{
			if (v == null) w.WriteNullValue();
			else if (v is string) w.WriteStringValue((string)v);
			else if (v is bool) w.WriteBooleanValue((bool)v);
			else if (v is IList)
			{
				w.WriteStartArray();
				foreach (var x in (IList)v) Write(w, x);
				w.WriteEndArray();
			}
			else if (v is IDictionary)
			{
				w.WriteStartObject();
				foreach (DictionaryEntry e in (IDictionary)v)
				{
					w.WritePropertyName(e.Key.ToString());
					Write(w, e.Value);
				}
				w.WriteEndObject();
			}
			else if (v is char) w.WriteStringValue(v.ToString());
			else if (v is float) w.WriteNumberValue((float)v);
			else if (v is int || v is uint || v is long || v is sbyte || v is byte || v is short || v is ushort) w.WriteNumberValue(Convert.ToInt64(v));
			else if (v is ulong) w.WriteNumberValue((ulong)v);
			else if (v is double || v is decimal) w.WriteNumberValue(Convert.ToDouble(v));
			else w.WriteStringValue(v.ToString());
		}
	}
}
