// Building id → Resources path of its animation (Resources/AnimationTable.csv: BuildingId,Path).
using System.Collections.Generic;

public class AnimationTable : LevelEarthTable<AnimationTable, string, string>
{
	protected override void Read(List<string> row)
	{
		rows[row[0]] = row[1];
	}
}
