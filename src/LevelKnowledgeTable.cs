// Level → its knowledge ids in order, each holding its category id (Resources/LevelKnowledgeTable.csv:
// Level,Knowledge).
using System;
using System.Collections.Generic;

public class LevelKnowledgeTable : LevelEarthTable<LevelKnowledgeTable, int, List<string>>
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
