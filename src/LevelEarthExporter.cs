/*
 * Saves the layout of one level's buildings. It turns every building setup under this object into
 * a table record and merges those records with the records already stored for the surface's level,
 * then writes the table.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelEarthExporter : MonoBehaviour
{
	private LevelEarthSurface surfaceCache;

	private LevelEarthSurface surface
	{
		get
		{
			if (surfaceCache == null) {
				surfaceCache = GetComponentInChildren<LevelEarthSurface>();
			}
			return surfaceCache;
		}
	}

    private int level
	{
		get
		{
			return surface.Level;
		}
	}
	
	public void Export()
	{
		// Constructing Data
		List<LevelEarthBuildingTableRecord> records = new List<LevelEarthBuildingTableRecord>();
		foreach (var setup in GetComponentsInChildren<LevelEarthBuildingSetup>()) {
			records.Add(setup.ToTableRecord());
		}

		// Override
		List<LevelEarthBuildingTableRecord> existRecords = LevelEarthBuildingTable.Find(level);
		if (existRecords == null) {
			existRecords = new List<LevelEarthBuildingTableRecord>();
		}

		// Records from the scene come first. A stored record is kept only if no scene record has
		// its Id, so scene edits replace their old versions. For example, with scene records A and
		// B and stored records B and C, the result is A, B (from the scene), C. Stored records are
		// never removed by this merge.
		List<LevelEarthBuildingTableRecord> finalRecords = new List<LevelEarthBuildingTableRecord>(records);
		foreach (var record in existRecords) {
			bool exist = false;
			foreach (var target in records) {
				if (target.Id == record.Id) {
					exist = true;
					break;
				}
			}

			if (!exist) {
				finalRecords.Add(record);
			}
		}
		LevelEarthBuildingTable.Set(level, finalRecords);

		// Export
		LevelEarthBuildingTable.Write();
	}
}
