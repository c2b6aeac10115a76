// Part of the stand-in for the Unity engine: Resources, AssetBundle, views (prefabs) and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Finds assets as files under the resources folder or as entries in a bundle's zip, and builds
	/// each once into a cached object: text, texture, audio, material, or a JSON prefab made into a
	/// GameObject tree. For Instantiate it clones objects by copying serialized fields and
	/// remapping links into the copy. Unlike Unity, a missing asset of a plain asset type loads as
	/// a new empty object named after the path rather than null.
	/// </summary>
	public static class Resources
	{
		static IEnumerable<(string, Func<byte[]>)> Files(string path)
		{
			var dir = Path.Combine(Player.ResourcesPath, Path.GetDirectoryName(path) ?? "");
			var name = Path.GetFileName(path);
			if (!Directory.Exists(dir)) return Enumerable.Empty<(string, Func<byte[]>)>();
			return Directory.GetFiles(dir).Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase))
				.OrderBy(f => f).Select(f => (f, (Func<byte[]>)(() => File.ReadAllBytes(f))));
		}
		public static Object Load(string path) => Load(path, typeof(Object));
		public static Object Load(string path, Type systemTypeInstance) => Views.Load(Files(path), systemTypeInstance, Path.GetFileName(path), true);
		public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));
		public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
		/// <summary>
		/// The asset is loaded at once, during this call, and the request reports it ready from the
		/// next frame. Unity loads in the background and can take longer.
		/// </summary>
		public static ResourceRequest LoadAsync(string path, Type type) => new ResourceRequest { loaded = Load(path, type), readyFrame = Engine.frame + 1 };
		public static AsyncOperation UnloadUnusedAssets()
		{
			// Drops every cached asset, whether still referenced or not, so later loads build new
			// objects, and the operation is complete at once. Unity unloads only unreferenced
			// assets, asynchronously.
			Views.cache.Clear();
			return new AsyncOperation { done = true };
		}
	}

	// The stand-in's bundle format: a zip whose entries are named assets, read like Resources.
	public class AssetBundle : Object
	{
		readonly ZipArchive zip;
		readonly string id = Guid.NewGuid().ToString("N");
		internal AssetBundle(byte[] data) { zip = new ZipArchive(new MemoryStream(data)); }
		IEnumerable<(string, Func<byte[]>)> Entries(string name) =>
			zip.Entries.Where(e => e.Name != "" && (string.Equals(Path.ChangeExtension(e.FullName, null), name, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(Path.GetFileNameWithoutExtension(e.FullName), name, StringComparison.OrdinalIgnoreCase)))
			.Select(e => (id + "#" + e.FullName, (Func<byte[]>)(() => { using var s = e.Open(); var m = new MemoryStream(); s.CopyTo(m); return m.ToArray(); })));
		public bool Contains(string name) => Entries(name).Any();
		public Object Load(string name) => Load(name, typeof(Object));
		public Object Load(string name, Type type) => Views.Load(Entries(name), type, name, false);
		public void Unload(bool unloadAllLoadedObjects)
		{
			// The flag is ignored: only this bundle's cached entries are forgotten and objects
			// already loaded stay alive, whereas Unity with true destroys them.
			foreach (var k in Views.cache.Keys.Where(k => k.StartsWith(id)).ToArray()) Views.cache.Remove(k);
			destroyed = true;
		}
	}

	static class Views
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly string[] texts = { ".txt", ".json", ".xml", ".csv", ".bytes", ".html", ".htm", ".yaml", ".fnt" };
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Load(IEnumerable<(string key, Func<byte[]> read)> files, Type want, string name, bool placeholder)
		{
			want = want ?? typeof(Object);
			foreach (var (key, read) in files)
			{
				if (!cache.TryGetValue(key, out var o)) cache[key] = o = Make(Path.GetExtension(key).ToLowerInvariant(), read, name);
				if (o is Texture2D tex && want == typeof(Sprite))
					return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
				if (o is GameObject g && typeof(Component).IsAssignableFrom(want)) { var c = g.GetComponent(want); if (c) return c; }
				else if (o && want.IsInstanceOfType(o)) return o;
			}
			if (!placeholder || want == typeof(Object) || typeof(GameObject).IsAssignableFrom(want) || typeof(Component).IsAssignableFrom(want)
				|| typeof(TextAsset).IsAssignableFrom(want) || !typeof(Object).IsAssignableFrom(want) || want.IsAbstract) return null;
			var art = want == typeof(Texture) ? new Texture2D()
				: want == typeof(Sprite) ? Sprite.Create(new Texture2D(), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f))
				: (Object)Activator.CreateInstance(want, true);
			art.name = name;
			return art;
		}
		static Object Make(string ext, Func<byte[]> read, string name)
		{
			Object o;
			if (texts.Contains(ext)) o = new TextAsset(read());
			else if (ext == ".prefab") return Build(JsonDocument.Parse(read()).RootElement, name);
			else if (ext == ".png" || ext == ".jpg" || ext == ".jpeg") { var t = new Texture2D(); t.LoadImage(read()); o = t; }
			else if (ext == ".mp3" || ext == ".ogg" || ext == ".wav") o = new AudioClip();
			else if (ext == ".mat") o = new Material();
			else return null;
			o.name = name;
			return o;
		}

		// ---- views: JSON prefabs built into inactive templates
		static GameObject Build(JsonElement e, string name)
		{
			var sets = new List<(object, JsonProperty)>();
			var root = Node(e, null, name, sets);
			foreach (var (c, p) in sets) Set(c, p.Name, p.Value, root);
			return root;
		}
		static GameObject Node(JsonElement e, Transform parent, string name, List<(object, JsonProperty)> sets)
		{
			var list = e.TryGetProperty("components", out var cs) ? cs.EnumerateArray().ToArray() : new JsonElement[0];
			var types = list.Select(c => (c, t: Engine.FindType(c.GetProperty("type").GetString()))).ToArray();
			var go = new GameObject(e.TryGetProperty("name", out var n) ? n.GetString() : name, false,
				types.Any(x => x.t == typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			go.selfActive = !e.TryGetProperty("active", out var a) || a.GetBoolean();
			if (parent) { go.transform.parentT = parent; parent.kids.Add(go.transform); }
			var declared = new HashSet<Type>();
			foreach (var (c, t) in types)
			{
				if (t == null) { Debug.LogWarning($"View {name}: no type {c.GetProperty("type")}"); continue; }
				var comp = (declared.Add(t) ? go.comps.FirstOrDefault(x => x.GetType() == t) : null) ?? go.AddComponent(t);
				foreach (var p in c.EnumerateObject()) if (p.Name != "type") sets.Add((comp, p));
			}
			if (e.TryGetProperty("children", out var kids))
				foreach (var k in kids.EnumerateArray()) Node(k, go.transform, "GameObject", sets);
			return go;
		}
		static void Set(object target, string name, JsonElement v, GameObject root)
		{
			for (var t = target.GetType(); t != null; t = t.BaseType)
			{
				var f = t.GetField(name, Members);
				if (f != null && (f.IsPublic || f.IsDefined(typeof(SerializeField)))) { f.SetValue(target, Convert(v, f.FieldType, root)); return; }
				var p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite) { p.SetValue(target, Convert(v, p.PropertyType, root)); return; }
			}
			Debug.LogWarning($"View {root.name}: {target.GetType().Name} has no field {name}");
		}
		static object Convert(JsonElement j, Type t, GameObject root)
		{
			t = Nullable.GetUnderlyingType(t) ?? t;
			switch (j.ValueKind)
			{
				case JsonValueKind.Null: return t.IsValueType ? Activator.CreateInstance(t) : null;
				case JsonValueKind.True: case JsonValueKind.False: return t == typeof(string) ? j.ToString() : j.GetBoolean();
				case JsonValueKind.String:
					var s = j.GetString();
					if (t.IsEnum) return Enum.Parse(t, s, true);
					if (!typeof(Object).IsAssignableFrom(t)) break;
					if (!s.StartsWith("#/")) return Resources.Load(s, t);
					var tr = s == "#/" ? root.transform : root.transform.Find(s.Substring(2));
					if (tr == null) { Debug.LogWarning($"View {root.name}: no object {s}"); return null; }
					return t.IsInstanceOfType(tr.go) ? tr.go : (object)tr.go.GetComponent(t);
				case JsonValueKind.Number:
					if (t.IsEnum) return Enum.ToObject(t, j.GetInt64());
					if (t.IsPrimitive || t == typeof(decimal)) return System.Convert.ChangeType(j.GetDouble(), t, CultureInfo.InvariantCulture);
					break;
				case JsonValueKind.Array:
					var f = j.EnumerateArray().Select(x => x.ValueKind == JsonValueKind.Number ? x.GetSingle() : 0).ToArray();
					float F(int i, float d = 0) => i < f.Length ? f[i] : d;
					if (t == typeof(Vector2)) return new Vector2(F(0), F(1));
					if (t == typeof(Vector3)) return new Vector3(F(0), F(1), F(2));
					if (t == typeof(Quaternion)) return f.Length == 4 ? new Quaternion(F(0), F(1), F(2), F(3)) : Quaternion.Euler(F(0), F(1), F(2));
					if (t == typeof(Color)) return new Color(F(0), F(1), F(2), F(3, 1));
					if (t == typeof(Color32)) return (Color32)new Color(F(0) / 255, F(1) / 255, F(2) / 255, F(3, 255) / 255);
					if (t == typeof(Rect)) return new Rect(F(0), F(1), F(2), F(3));
					var et = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
					if (et == null) break;
					var items = j.EnumerateArray().Select(x => Convert(x, et, root)).ToArray();
					var list = t.IsArray ? Array.CreateInstance(et, items.Length) : (IList)Activator.CreateInstance(t);
					for (int i = 0; i < items.Length; i++) if (t.IsArray) list[i] = items[i]; else list.Add(items[i]);
					return list;
				case JsonValueKind.Object:
					if (t.IsPrimitive || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) break;
					var o = New(t);
					foreach (var p in j.EnumerateObject()) Set(o, p.Name, p.Value, root);
					return o;
			}
			if (t == typeof(string)) return j.ToString();
			return JsonSerializer.Deserialize(j.GetRawText(), t);
		}

		// ---- Instantiate: clone with Unity's serialized fields, links into the original remapped into the clone
		static readonly HashSet<Type> bases = new HashSet<Type> { typeof(object), typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };
		static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		internal static Object Clone(Object o, Transform parent)
		{
			if (!o) throw new ArgumentException("The Object you want to instantiate is null.");
			if (o is GameObject g) return Tree(g, parent);
			if (o is Component c) return Tree(c.go, parent).comps[c.go.comps.IndexOf(c)];
			// Objects that are not GameObjects or components get a shallow copy, so reference
			// fields such as lists stay shared with the original, whereas Unity copies the
			// serialized data.
			var copy = (Object)memberwise.Invoke(o, null);
			copy.name = o.name + "(Clone)";
			return copy;
		}
		static GameObject Tree(GameObject src, Transform parent)
		{
			var map = new Dictionary<Object, Object>();
			var root = Copy(src, parent, map);
			root.name = src.name + "(Clone)";
			foreach (var kv in map) if (kv.Key is Component from) CopyFields(from, kv.Value, map);
			foreach (var g in map.Values.OfType<GameObject>()) { g.inScene = true; Engine.objects.Add(g); }
			if (root.activeInHierarchy) Engine.Activation(root, true);
			return root;
		}
		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name, false, src.transform.GetType()) { selfActive = src.selfActive, tag = src.tag };
			Transform st = src.transform, t = g.transform;
			t.lp = st.lp; t.lr = st.lr; t.ls = st.ls;
			map[src] = g; map[st] = t;
			foreach (var c in src.comps.Skip(1))
			{
				if (c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g; g.comps.Add(n); map[c] = n;
			}
			if (parent) { t.parentT = parent; parent.kids.Add(t); }
			foreach (var k in st.kids) Copy(k.go, t, map);
			return g;
		}
		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).on = b.on;
			for (var t = from.GetType(); !bases.Contains(t); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (var f in t.GetFields(Members))
					if (engine) { if (!f.IsInitOnly && !(f.GetValue(from) is Events.UnityEventBase)) f.SetValue(to, EngineValue(f.GetValue(from), map)); }
					else if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || ViewProperty(t, f)) && Serializable(f.FieldType))
						f.SetValue(to, CloneValue(f.GetValue(from), map));
			}
		}
		// what a view can set is copied too: the backing field of a public settable auto-property
		static bool ViewProperty(Type t, FieldInfo f) =>
			f.Name.StartsWith("<") && f.Name.EndsWith(">k__BackingField") && t.GetProperty(f.Name.Substring(1, f.Name.IndexOf('>') - 1), Members)?.GetMethod?.IsPublic == true;
		// engine state: links remapped, values copied, other objects (RectOffset, arrays) shallow-copied
		static object EngineValue(object v, Dictionary<Object, Object> map) =>
			v is Object o ? (map.TryGetValue(o, out var m) ? m : o) : v == null || v is string || v is ValueType ? v : memberwise.Invoke(v, null);
		static object New(Type t) => t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
			? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
		static bool Serializable(Type t) =>
			t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsValueType && t.Assembly == typeof(Object).Assembly)
			|| (t.IsArray && Serializable(t.GetElementType()))
			|| (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]))
			|| (!t.IsGenericType && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
				&& !(t.Namespace ?? "").StartsWith("System"));
		static object CloneValue(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				// A null field stays null in the clone. Unity's serializer gives a null string,
				// array, list or serializable-class field an empty value or a new instance
				// instead.
				case null: return null;
				case Object o: return map.TryGetValue(o, out var m) ? m : o;
				case string _: return v;
				case Array a:
					var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) na.SetValue(CloneValue(a.GetValue(i), map), i);
					return na;
				case IList l:
					var nl = (IList)Activator.CreateInstance(v.GetType());
					foreach (var x in l) nl.Add(CloneValue(x, map));
					return nl;
			}
			if (v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			var copy = New(v.GetType());
			CopyFields(v, copy, map);
			return copy;
		}
	}
}
