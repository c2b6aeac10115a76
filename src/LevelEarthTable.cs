// Base of the LevelEarth tables: TTable reads the csv TextAsset Resources/<TTable's name> once, the first
// line naming the columns, and Find gives the value of a key (the default when missing).
using System.Collections.Generic;
using CasualLib;
using UnityEngine;

public abstract class LevelEarthTable<TTable, TKey, TValue> where TTable : LevelEarthTable<TTable, TKey, TValue>, new()
{
	private static TTable instanceCache;

	protected Dictionary<TKey, TValue> rows = new Dictionary<TKey, TValue>();

	protected static TTable instance
	{
		get
		{
			if (instanceCache == null) {
				instanceCache = new TTable();
				var asset = Resources.Load(typeof(TTable).Name) as TextAsset;
				if (asset != null) {
					var lines = new CsvReader(asset.text).ToList();
					for (int i = 1; i < lines.Count; i++) {
						if (lines[i].Count > 1) {
							instanceCache.Read(lines[i]);
						}
					}
				}
			}
			return instanceCache;
		}
	}

	protected abstract void Read(List<string> row);

	public static TValue Find(TKey key)
	{
		TValue value;
		instance.rows.TryGetValue(key, out value);
		return value;
	}
}
