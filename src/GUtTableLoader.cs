/*
 * Loads a CSV table: each row whose first field is an integer key gets the entry _MakeEntry hands out
 * for that key (none for a key it refuses), and the entry reads the row.
 */
using System.Collections.Generic;
using CasualLib;

public abstract class GUtTableLoader
{
	protected abstract GUtTableEntry _MakeEntry(int iKey);

	public void Load(string text)
	{
		foreach (List<string> row in new CsvReader(text).ToList())
		{
			int key;
			if (row.Count < 2 || !int.TryParse(row[0], out key))
			{
				continue;
			}
			GUtTableEntry entry = _MakeEntry(key);
			if (entry != null)
			{
				entry._Update(row.ToArray());
			}
		}
	}
}

public abstract class GUtTableEntry
{
	public abstract void _Update(string[] sRow);
}
