// Part of the stand-in for the Unity engine: Application, Time, Debug, PlayerPrefs, SystemInfo and the device.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static bool isEditor => false;
		public static bool isWebPlayer => false;
		public static bool isPlaying => true;
		public static NetworkReachability internetReachability => Player.Reachability;
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; } = -1;
		public static string streamingAssetsPath => Player.StreamingAssetsPath;
		public static string persistentDataPath => Player.PersistentDataPath;
		public static string dataPath => Player.DataPath;
		public static int targetFrameRate { get; set; } = 60;
		public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
		public static void ExternalEval(string script) => Debug.Log("Application.ExternalEval " + script);
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			foreach (var g in Engine.objects.ToArray())
				foreach (var c in g.comps.ToArray()) if (c.awoken && !c.destroyed) Engine.Call(c, "OnApplicationQuit");
		}
		static string SceneName(int index) => index >= 0 && index < Engine.scenes.Count ? Engine.scenes[index] : index.ToString();
		public static void LoadLevel(string name)
		{
			if (Engine.inFrame || Engine.loading) Engine.pendingLoad = () => Engine.LoadScene(name);
			else Engine.LoadScene(name);
		}
		public static void LoadLevel(int index) => LoadLevel(SceneName(index));
		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation();
			Engine.pendingLoad = () => { Engine.LoadScene(name); op.done = true; };
			return op;
		}
		public static AsyncOperation LoadLevelAsync(int index) => LoadLevelAsync(SceneName(index));
	}

	public static class Time
	{
		static Stopwatch clock = Stopwatch.StartNew();
		static double last;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
		internal static void Advance()
		{
			var now = clock.Elapsed.TotalSeconds;
			deltaTime = (float)(now - last);
			last = now;
			time = (float)now;
		}
		internal static void Reset()
		{
			clock = Stopwatch.StartNew();
			last = 0; time = deltaTime = 0;
		}
	}

	public static class Debug
	{
		static void Write(string kind, object message) => Console.Error.WriteLine($"[{kind}] {message}");
		public static void Log(object message) => Write("Log", message);
		public static void Log(object message, Object context) => Write("Log", message);
		public static void LogWarning(object message) => Write("Warning", message);
		public static void LogWarning(object message, Object context) => Write("Warning", message);
		public static void LogError(object message) => Write("Error", message);
		public static void LogError(object message, Object context) => Write("Error", message);
		public static void LogException(Exception exception) => Write("Exception", exception);
		public static void LogException(Exception exception, Object context) => Write("Exception", exception);
	}

	public class UnityException : Exception
	{
		public UnityException() { }
		public UnityException(string message) : base(message) { }
		public UnityException(string message, Exception inner) : base(message, inner) { }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> prefs;
		static string File => Path.Combine(Player.PersistentDataPath, "PlayerPrefs.json");
		static Dictionary<string, JsonElement> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = System.IO.File.Exists(File)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File))
						: new Dictionary<string, JsonElement>();
				return prefs;
			}
		}
		internal static void Forget() => prefs = null;
		static void Put(string key, object value)
		{
			Prefs[key] = JsonSerializer.SerializeToElement(value);
			Save();
		}
		public static void Save()
		{
			Directory.CreateDirectory(Player.PersistentDataPath);
			System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Prefs, new JsonSerializerOptions { WriteIndented = true }));
		}
		// int and float are kept as {"int": n} / {"float": f}, strings as plain JSON strings
		public static void SetInt(string key, int value) => Put(key, new Dictionary<string, int> { ["int"] = value });
		public static void SetFloat(string key, float value) => Put(key, new Dictionary<string, float> { ["float"] = value });
		public static void SetString(string key, string value) => Put(key, value ?? "");
		static bool Get(string key, string kind, out JsonElement v)
		{
			v = default;
			return Prefs.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.Object && e.TryGetProperty(kind, out v);
		}
		public static int GetInt(string key, int defaultValue = 0) => Get(key, "int", out var v) ? v.GetInt32() : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => Get(key, "float", out var v) ? v.GetSingle() : defaultValue;
		public static string GetString(string key, string defaultValue = "") =>
			Prefs.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier => "stand-in-android-device-0001";
		public static string deviceModel => "Stand-in Android Tablet";
		public static string deviceName => "Stand-in Android";
		public static DeviceType deviceType => DeviceType.Handheld;
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor = default, FullScreenMovieControlMode controlMode = FullScreenMovieControlMode.Full)
		{
			Debug.Log("Handheld.PlayFullScreenMovie " + path);
			return true;
		}
	}
}
