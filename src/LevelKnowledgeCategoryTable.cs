// Level → its knowledge category ids in order (Resources/LevelKnowledgeCategoryTable.csv: Level,Category).
using System;
using System.Collections.Generic;

public class LevelKnowledgeCategoryTable : LevelEarthTable<LevelKnowledgeCategoryTable, int, List<string>>
{
	protected override void Read(List<string> row)
	{
		int level = Convert.ToInt32(row[0]);
		if (!rows.ContainsKey(level)) {
			rows[level] = new List<string>();
		}
		rows[level].Add(row[1]);
	}
}
