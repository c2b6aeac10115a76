// Level → the buildings of its surface (Resources/LevelEarthBuildingTable.csv); Set and Write are the
// layout editor's: Write saves the table back under Application.dataPath/Resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public class LevelEarthBuildingTable : LevelEarthTable<LevelEarthBuildingTable, int, List<LevelEarthBuildingTableRecord>>
{
	/// <summary>
	/// The column order here is the index order Read uses and the order Write formats, and the base
	/// class skips this first line on loading.
	/// </summary>
	const string Header = "Level,Id,BuildingId,Angle,Height,Begin,End,Rotate,Scale,Layer,Action,Color";

	static float ToFloat(string s)
	{
		// InvariantCulture makes "1.5" parse the same on every device locale, matching the
		// invariant text Write produces.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	protected override void Read(List<string> row)
	{
		int level = Convert.ToInt32(row[0]);
		// Rows of the same level gather into one list in file order, which Find returns as a
		// whole.
		if (!rows.ContainsKey(level)) {
			rows[level] = new List<LevelEarthBuildingTableRecord>();
		}
		rows[level].Add(new LevelEarthBuildingTableRecord() {
			Id = row[1],
			BuildingId = row[2],
			Angle = ToFloat(row[3]),
			Height = ToFloat(row[4]),
			Begin = ToFloat(row[5]),
			End = ToFloat(row[6]),
			Rotate = ToFloat(row[7]),
			Scale = ToFloat(row[8]),
			Layer = (LevelEarthBuildingLayer)Enum.Parse(typeof(LevelEarthBuildingLayer), row[9]),
			Action = (LevelEarthBuildingAction)Enum.Parse(typeof(LevelEarthBuildingAction), row[10]),
			Color = row[11]
		});
	}

	/// <summary>
	/// Replaces the level's whole list with the given list object, so later changes to that list
	/// show in Find and in Write.
	/// </summary>
	public static void Set(int level, List<LevelEarthBuildingTableRecord> records)
	{
		instance.rows[level] = records;
	}

	public static void Write()
	{
		var text = new StringBuilder(Header);
		// Levels are sorted ascending so the file comes out in level order whatever the
		// dictionary's order; records keep their list order.
		var levels = new List<int>(instance.rows.Keys);
		levels.Sort();
		foreach (var level in levels) {
			foreach (var r in instance.rows[level]) {
				// Layer and Action are written by name, which is what Enum.Parse in Read expects
				// back.
				text.Append('\n').Append(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11}",
					level, r.Id, r.BuildingId, r.Angle, r.Height, r.Begin, r.End, r.Rotate, r.Scale, r.Layer, r.Action, r.Color));
			}
		}
		text.Append('\n');
		File.WriteAllText(Path.Combine(Application.dataPath, "Resources/LevelEarthBuildingTable.csv"), text.ToString());
	}
}
