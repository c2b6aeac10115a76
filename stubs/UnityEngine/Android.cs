// Part of the stand-in for the Unity engine: AndroidJavaObject/AndroidJavaClass, the phone's Java side.
// A call returns the default of its type; a field keeps what was set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		static readonly Dictionary<(string, string), object> statics = new Dictionary<(string, string), object>();
		readonly Dictionary<string, object> fields = new Dictionary<string, object>();
		readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) => default;
		public void CallStatic(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) => default;
		public T Get<T>(string fieldName) => fields.TryGetValue(fieldName, out var v) ? (T)v : default;
		public void Set<T>(string fieldName, T val) => fields[fieldName] = val;
		public T GetStatic<T>(string fieldName) { lock (statics) return statics.TryGetValue((className, fieldName), out var v) ? (T)v : default; }
		public void SetStatic<T>(string fieldName, T val) { lock (statics) statics[(className, fieldName)] = val; }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
