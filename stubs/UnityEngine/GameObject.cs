// Part of the stand-in for the Unity engine: GameObject, its components and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool selfActive = true, inScene, keep;
		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true, typeof(Transform)) { }
		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (var t in components) AddComponent(t);
		}
		internal GameObject(string name, bool scene, Type transformType)
		{
			this.name = name;
			var t = (Transform)Activator.CreateInstance(transformType, true);
			t.go = this;
			comps.Add(t);
			inScene = scene;
			if (scene) Engine.objects.Add(this);
		}

		public Transform transform => (Transform)comps[0];
		public GameObject gameObject => this;
		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which rejects a tag that is
		/// not defined in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool activeSelf => selfActive;
		public bool activeInHierarchy
		{
			get
			{
				for (var t = transform; t != null; t = t.parentT)
					if (!t.go.selfActive || t.go.destroyed) return false;
				return inScene;
			}
		}
		public void SetActive(bool value) => Engine.SetActive(this, value);
		public Collider collider => GetComponent<Collider>();
		public Animation animation => GetComponent<Animation>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

		public Component AddComponent(Type componentType) => Engine.AddComponent(this, componentType);
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(string className) => AddComponent(Engine.FindType(className));

		public Component GetComponent(Type t) => comps.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed);
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component[] GetComponents(Type t) => comps.Where(c => t.IsInstanceOfType(c) && !c.destroyed).ToArray();
		public T[] GetComponents<T>() => GetComponents(typeof(T)).Cast<T>().ToArray();

		internal IEnumerable<GameObject> Tree(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			yield return this;
			foreach (var k in transform.kids.ToArray())
				foreach (var g in k.go.Tree(includeInactive)) yield return g;
		}
		IEnumerable<GameObject> Ancestry()
		{
			for (var t = transform; t != null; t = t.parentT)
				if (t.go.activeInHierarchy) yield return t.go;
		}
		public Component GetComponentInChildren(Type t, bool includeInactive = false) => GetComponentsInChildren(t, includeInactive).FirstOrDefault();
		public T GetComponentInChildren<T>(bool includeInactive = false) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
		public Component[] GetComponentsInChildren(Type t, bool includeInactive = false) => Tree(includeInactive).SelectMany(g => g.GetComponents(t)).ToArray();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
		public Component GetComponentInParent(Type t) => Ancestry().SelectMany(g => g.GetComponents(t)).FirstOrDefault();
		public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			Engine.Send(new[] { this }, methodName, value, options);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			Engine.Send(Ancestry().ToArray(), methodName, value, options);
		public void SendMessageUpwards(string methodName, SendMessageOptions options) => SendMessageUpwards(methodName, null, options);
		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			Engine.Send(Tree(false).ToArray(), methodName, parameter, options);
		public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);

		public static GameObject Find(string name) => Engine.Find(name);
	}
}
