// Part of the stand-in for the Unity engine: Object, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>
	/// Destroyed objects compare equal to null and convert to false, as in Unity, but hash codes
	/// come from reference identity rather than Unity's instance IDs. Component calls go to the
	/// owning GameObject.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string objName;
		public virtual string name { get => objName; set => objName = value; }
		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object x ? this == x : o == null && !Alive(this);
		public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
		public override string ToString() => $"{name} ({GetType().FullName})";

		public static Object Instantiate(Object original) => Engine.Instantiate(original, null);
		public static Object Instantiate(Object original, Transform parent) => Engine.Instantiate(original, parent);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var o = Engine.Instantiate(original, null);
			var t = o is GameObject g ? g.transform : (o as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return o;
		}
		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Instantiate(original, null);
		public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);
		/// <summary>
		/// The asset flag is ignored here, so anything is destroyed at once. Unity refuses to
		/// destroy an asset unless the flag is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false) => Engine.DestroyNow(obj);
		public static void DontDestroyOnLoad(Object target)
		{
			var t = target is GameObject g ? g.transform : (target as Component)?.transform;
			// Marks the root of the target's hierarchy to survive scene loads, even when the
			// target is a child. Unity applies this only to root objects and warns for a child.
			if (t) t.root.gameObject.keep = true;
		}
		public static Object FindObjectOfType(Type type) => Engine.FindAll(type).FirstOrDefault();
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object[] FindObjectsOfType(Type type) => Engine.FindAll(type).ToArray();
		public static T[] FindObjectsOfType<T>() where T : Object => Engine.FindAll(typeof(T)).Cast<T>().ToArray();
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public override string name { get => go?.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }
		public Collider collider => GetComponent<Collider>();
		public Animation animation => GetComponent<Animation>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
		public Camera camera => GetComponent<Camera>();

		public Component GetComponent(Type t) => go.GetComponent(t);
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component[] GetComponents(Type t) => go.GetComponents(t);
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public Component GetComponentInChildren(Type t, bool includeInactive = false) => go.GetComponentInChildren(t, includeInactive);
		public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
		public Component[] GetComponentsInChildren(Type t, bool includeInactive = false) => go.GetComponentsInChildren(t, includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
		public Component GetComponentInParent(Type t) => go.GetComponentInParent(t);
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.SendMessage(methodName, value, options);
		public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, null, options);
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.SendMessageUpwards(methodName, value, options);
		public void SendMessageUpwards(string methodName, SendMessageOptions options) => go.SendMessageUpwards(methodName, null, options);
		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.BroadcastMessage(methodName, parameter, options);
		public void BroadcastMessage(string methodName, SendMessageOptions options) => go.BroadcastMessage(methodName, null, options);
	}

	public class Behaviour : Component
	{
		internal bool on = true;
		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				if (awoken && !destroyed && go.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation(this, methodName, Time.time + time));
	}
}
