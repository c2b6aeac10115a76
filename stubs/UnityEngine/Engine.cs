// Part of the stand-in for the Unity engine: the object registry, messages, coroutines, the frame loop and scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<(Object o, float at)> doomed = new List<(Object, float)>();
		internal static readonly Dictionary<string, Type[]> starts = new Dictionary<string, Type[]>();
		internal static readonly List<string> scenes = new List<string>();
		internal static Action pendingLoad;
		internal static bool inFrame, loading;
		internal static int frame;

		internal sealed class Invocation
		{
			internal readonly MonoBehaviour mb; internal readonly string name; internal readonly float at;
			internal Invocation(MonoBehaviour mb, string name, float at) { this.mb = mb; this.name = name; this.at = at; }
		}

		// ---- messages: found by name on any method of the most derived class that declares it
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static MethodInfo[] Candidates(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out var ms)) return ms;
			ms = Array.Empty<MethodInfo>();
			for (var x = t; x != null && x != typeof(Component); x = x.BaseType)
			{
				ms = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1).ToArray();
				if (ms.Length > 0) break;
			}
			return methods[(t, name)] = ms;
		}
		static MethodInfo Pick(Component c, string name, object arg)
		{
			MethodInfo best = null; int score = 0;
			foreach (var m in Candidates(c.GetType(), name))
			{
				var ps = m.GetParameters();
				int s = ps.Length == 0 ? (arg == null ? 2 : 1) : arg == null ? 1 : ps[0].ParameterType.IsInstanceOfType(arg) ? 2 : 0;
				if (s > score) { best = m; score = s; }
			}
			return best;
		}
		// the argument goes to a one-parameter method that takes it, else a parameterless one is called
		static object Invoke(Component c, string name, object arg)
		{
			var m = Pick(c, name, arg);
			if (m == null) return null;
			var ps = m.GetParameters();
			var args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}
		// sends a message; an IEnumerator it returns runs as a coroutine; false if nothing received it
		internal static bool Call(Component c, string name, object arg = null)
		{
			if (Pick(c, name, arg) == null) return false;
			if (Invoke(c, name, arg) is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
			return true;
		}
		internal static void Send(GameObject[] targets, string name, object arg, SendMessageOptions options)
		{
			bool found = false;
			foreach (var g in targets)
				if (g.activeInHierarchy)
					foreach (var c in g.comps.ToArray())
						if (!c.destroyed && Call(c, name, arg)) found = true;
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError($"SendMessage {name} has no receiver!");
		}

		// ---- object model
		internal static Component AddComponent(GameObject go, Type t)
		{
			if (t == null || !typeof(Component).IsAssignableFrom(t)) { Debug.LogError($"AddComponent: no component type {t}"); return null; }
			if (typeof(Transform).IsAssignableFrom(t)) return t.IsInstanceOfType(go.transform) ? go.transform : Retransform(go, t);
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var rt in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
					if (rt != null && go.GetComponent(rt) == null) AddComponent(go, rt);
			var c = (Component)Activator.CreateInstance(t, true);
			c.go = go;
			go.comps.Add(c);
			if (go.activeInHierarchy) Wake(c);
			return c;
		}
		// as Unity does for RectTransform: the new transform takes the old one's place
		static Transform Retransform(GameObject go, Type t)
		{
			Transform old = go.transform, n = (Transform)Activator.CreateInstance(t, true);
			n.go = go; n.lp = old.lp; n.lr = old.lr; n.ls = old.ls; n.parentT = old.parentT;
			n.kids.AddRange(old.kids);
			foreach (var k in n.kids) k.parentT = n;
			if (old.parentT) old.parentT.kids[old.parentT.kids.IndexOf(old)] = n;
			go.comps[0] = n;
			return n;
		}
		internal static Object Instantiate(Object o, Transform parent) => Views.Clone(o, parent);
		static void Wake(Component c)
		{
			if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
			if (c is Behaviour b && b.on && !c.destroyed && c.go.activeInHierarchy) Call(c, "OnEnable");
		}
		internal static void SetActive(GameObject go, bool v)
		{
			if (go.selfActive == v) return;
			bool was = go.activeInHierarchy;
			go.selfActive = v;
			if (was != go.activeInHierarchy) Activation(go, !was);
		}
		// go's activeInHierarchy just became `on`: wake or disable its components and those of its active children
		internal static void Activation(GameObject go, bool on)
		{
			foreach (var c in go.comps.ToArray())
			{
				if (c.destroyed) continue;
				if (on) Wake(c);
				else if (c.awoken && c is Behaviour b && b.on) Call(c, "OnDisable");
			}
			if (!on) StopCoroutines(r => r.owner.go == go);
			foreach (var k in go.transform.kids.ToArray())
				if (k.go.selfActive) Activation(k.go, on);
		}
		internal static void Destroy(Object o, float t)
		{
			if (o) doomed.Add((o, Time.time + t));
		}
		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject go)
			{
				bool active = go.activeInHierarchy;
				foreach (var c in go.comps.ToArray()) Finish(c, active);
				foreach (var k in go.transform.kids.ToArray()) DestroyNow(k.go);
				go.transform.parentT?.kids.Remove(go.transform);
				objects.Remove(go);
			}
			else if (o is Component c)
			{
				// Destroying a Transform here destroys its whole GameObject, unlike Unity, which
				// refuses to destroy a Transform component and logs an error instead.
				if (c is Transform) { DestroyNow(c.go); return; }
				Finish(c, c.go.activeInHierarchy);
				c.go.comps.Remove(c);
			}
			o.destroyed = true;
		}
		static void Finish(Component c, bool active)
		{
			if (c.destroyed) return;
			if (active && c.awoken && c is Behaviour b && b.on) Call(c, "OnDisable");
			if (c.awoken) Call(c, "OnDestroy");
			c.destroyed = true;
		}
		internal static IEnumerable<Object> FindAll(Type t)
		{
			var live = objects.Where(g => g.activeInHierarchy).ToArray();
			return t.IsAssignableFrom(typeof(GameObject)) ? live : live.SelectMany(g => g.GetComponents(t)).Cast<Object>();
		}
		internal static GameObject Find(string path)
		{
			bool rootOnly = path.StartsWith("/");
			var parts = path.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (var g in objects.ToArray())
			{
				if (g.name != parts[0] || (rootOnly && g.transform.parentT != null)) continue;
				var t = parts.Length > 1 ? g.transform.Find(parts[1]) : g.transform;
				if (t && t.go.activeInHierarchy) return t.go;
			}
			return null;
		}

		// ---- coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator e)
		{
			if (e == null) return null;
			if (!mb.go.activeInHierarchy)
			{
				Debug.LogError($"Coroutine couldn't be started because the game object '{mb.name}' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = mb };
			co.stack.Push(e);
			routines.Add(co);
			Step(co);
			return co;
		}
		internal static void StopCoroutines(Predicate<Coroutine> which)
		{
			foreach (var c in routines.ToArray()) if (which(c)) c.done = true;
		}
		static void Step(Coroutine co)
		{
			co.frame = frame;
			while (!co.done)
			{
				var e = co.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception x) { Debug.LogException(x); co.done = true; break; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				if (e.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.wait = e.Current;
				if (co.wait is WaitForSeconds w) co.until = Time.time + w.seconds;
				break;
			}
		}
		static bool Waiting(Coroutine co)
		{
			switch (co.wait)
			{
				case WaitForSeconds _: return Time.time < co.until;
				case Coroutine c: return !c.done;
				case CustomYieldInstruction y: return y.keepWaiting;
				case AsyncOperation op: return !op.isDone;
				default: return false;
			}
		}
		static void StepRoutines()
		{
			foreach (var co in routines.ToArray())
			{
				if (co.done) continue;
				if (!co.owner || !co.owner.go.activeInHierarchy) { co.done = true; continue; }
				if (co.frame != frame && !Waiting(co)) Step(co);
			}
			routines.RemoveAll(c => c.done);
		}

		// ---- the frame
		static bool Ready(Component c) => c is Behaviour b && !c.destroyed && b.on && c.awoken && c.go.activeInHierarchy;
		internal static void Frame()
		{
			frame++;
			Time.Advance();
			Input.NextFrame();
			inFrame = true;
			try
			{
				var all = objects.ToArray().SelectMany(g => g.comps.ToArray()).ToArray();
				foreach (var c in all) if (!c.started && Ready(c)) { c.started = true; Call(c, "Start"); }
				foreach (var c in all) if (c.started && Ready(c)) Call(c, "Update");
				foreach (var i in invokes.ToArray())
				{
					if (!i.mb) { invokes.Remove(i); continue; }
					if (Time.time < i.at || !invokes.Contains(i)) continue;
					invokes.Remove(i);
					Call(i.mb, i.name);
				}
				StepRoutines();
				foreach (var c in all) if (c.started && Ready(c)) Call(c, "LateUpdate");
				foreach (var d in doomed.ToArray())
					if (d.at <= Time.time) { doomed.Remove(d); DestroyNow(d.o); }
			}
			finally { inFrame = false; }
			var load = pendingLoad;
			pendingLoad = null;
			load?.Invoke();
		}

		// ---- scenes
		internal static void LoadScene(string name)
		{
			loading = true;
			try { Load(name); } finally { loading = false; }
		}
		static void Load(string name)
		{
			foreach (var g in objects.ToArray()) if (g.transform.parentT == null && !g.keep) DestroyNow(g);
			doomed.RemoveAll(d => !d.o);
			Application.loadedLevelName = name;
			Application.loadedLevel = scenes.IndexOf(name);
			foreach (var g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (var c in g.comps.ToArray())
						if (c.awoken && !c.destroyed) Call(c, "OnLevelWasLoaded", Application.loadedLevel);
			if (starts.TryGetValue(name, out var types)) foreach (var t in types) new GameObject(t.Name, t);
			else Debug.LogWarning($"Scene '{name}' has no start class");
		}
		internal static void Reset()
		{
			for (int i = 0; i < 5 && objects.Count > 0; i++)  // OnDestroy may make new objects
				foreach (var g in objects.ToArray()) if (g.transform.parentT == null) DestroyNow(g);
			objects.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear();
			pendingLoad = null; frame = 0;
			Application.loadedLevelName = null; Application.loadedLevel = -1;
		}

		// ---- types by name, in every loaded assembly
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static Type FindType(string name)
		{
			if (types.TryGetValue(name, out var t)) return t;
			t = Search(name);
			if (t == null)
			{
				foreach (var a in AppDomain.CurrentDomain.GetAssemblies().ToArray())
					foreach (var r in a.GetReferencedAssemblies())
						try { System.Reflection.Assembly.Load(r); } catch (Exception) { }
				t = Search(name);
			}
			if (t != null) types[name] = t;
			return t;
		}
		static Type Search(string name)
		{
			var asms = AppDomain.CurrentDomain.GetAssemblies();
			return asms.Select(a => a.GetType(name)).FirstOrDefault(x => x != null)
				?? asms.SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); } })
					.Where(x => x.Name == name).OrderBy(x => typeof(Component).IsAssignableFrom(x) ? 0 : 1).FirstOrDefault();
		}
	}
}
