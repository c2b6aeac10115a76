// Level → the look of its surface and inside (Resources/LevelEarthCategoryTable.csv: Level,Category).
using System;
using System.Collections.Generic;

public class LevelEarthCategoryTable : LevelEarthTable<LevelEarthCategoryTable, int, LevelEarthCategory>
{
	protected override void Read(List<string> row)
	{
		rows[Convert.ToInt32(row[0])] = (LevelEarthCategory)Enum.Parse(typeof(LevelEarthCategory), row[1]);
	}
}
