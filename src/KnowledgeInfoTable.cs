// Knowledge id → display name (Resources/KnowledgeInfoTable.csv: Id,Name).
using System.Collections.Generic;

public class KnowledgeInfoTable : LevelEarthTable<KnowledgeInfoTable, string, string>
{
	protected override void Read(List<string> row)
	{
		rows[row[0]] = row[1];
	}
}
