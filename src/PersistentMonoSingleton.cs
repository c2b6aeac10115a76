/*
 * A MonoBehaviour singleton whose [Persistent] fields live in PlayerPrefs under "<name>.<field>",
 * name being the class attribute's (or the class name), each through the strategy for its type.
 * With the class's updateOnInstantiation set, Awake loads them; Save writes them back, also on quit.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class PersistentMonoSingleton<T> : MonoBehaviour where T : PersistentMonoSingleton<T>
{
	static T instance;

	/// <summary>
	/// Uses a T already in the scene, else creates a GameObject named after T; that new component's
	/// Awake runs inside AddComponent.
	/// </summary>
	public static T Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<T>();
			}
			if (instance == null) {
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}

	/// <summary>
	/// Strategies are looked up by the field's exact type, so a [Persistent] field of any other
	/// type makes Load or Save throw KeyNotFoundException.
	/// </summary>
	static readonly Dictionary<Type, PlayerPrefsStrategyInterface> strategies = new Dictionary<Type, PlayerPrefsStrategyInterface> {
		{ typeof(bool), new BoolPlayerPrefsStrategyImpl() },
		{ typeof(int), new IntPlayerPrefsStrategyImpl() },
		{ typeof(float), new FloatPlayerPrefsStrategyImpl() },
		{ typeof(string), new StringPlayerPrefsStrategyImpl() },
		{ typeof(Vector2), new Vector2PlayerPrefsStrategyImpl() },
		{ typeof(Vector3), new Vector3PlayerPrefsStrategyImpl() },
		{ typeof(Quaternion), new QuaternionPlayerPrefsStrategyImpl() },
		{ typeof(Color), new ColorPlayerPrefsStrategyImpl() },
	};

	static Persistent ClassAttribute()
	{
		return (Persistent)Attribute.GetCustomAttribute(typeof(T), typeof(Persistent)) ?? new Persistent(typeof(T).Name);
	}

	List<PlayerPrefEntry> Entries()
	{
		string name = ClassAttribute().name;
		List<PlayerPrefEntry> entries = new List<PlayerPrefEntry>();
		// Private fields declared in base classes of T are not returned here, only T's own private
		// ones and public ones.
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
			if (field.IsDefined(typeof(Persistent), true)) {
				// The field's value is taken now, so Save writes the values as they stand when
				// Save is called.
				entries.Add(new PlayerPrefEntry(name, field.Name, field.GetValue(this), field.FieldType));
			}
		}
		return entries;
	}

	protected virtual void Awake()
	{
		// The first instance to wake becomes Instance; a later one still loads its fields but is
		// not returned by Instance.
		if (instance == null) {
			instance = (T)this;
		}
		if (ClassAttribute().updateOnInstantiation) {
			Load();
		}
	}

	public void Load()
	{
		foreach (PlayerPrefEntry entry in Entries()) {
			string key = entry.attributeName + "." + entry.fieldName;
			// A missing key leaves the field at its current value.
			if (PlayerPrefs.HasKey(key)) {
				object value = new PlayerPrefsContext(strategies[entry.fieldType]).readFromPlayerPrefs(key);
				typeof(T).GetField(entry.fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(this, value);
			}
		}
	}

	public void Save()
	{
		foreach (PlayerPrefEntry entry in Entries()) {
			// Null fields are skipped, so whatever was stored earlier under that key stays in
			// PlayerPrefs.
			if (entry.fieldValue != null) {
				new PlayerPrefsContext(strategies[entry.fieldType]).writeToPlayerPrefs(entry.attributeName + "." + entry.fieldName, entry.fieldValue);
			}
		}
		// Flushes the written keys to storage instead of waiting for Unity to do so.
		PlayerPrefs.Save();
	}

	void OnApplicationQuit()
	{
		Save();
	}
}
