// Stand-in for the INIParser script: reads an INI file's [Section] key=value lines.
using System.Collections.Generic;
using System.IO;

public class INIParser
{
	readonly Dictionary<string, Dictionary<string, string>> mSections = new Dictionary<string, Dictionary<string, string>>();

	public void Open(string path)
	{
		mSections.Clear();
		if (!File.Exists(path)) return;
		var section = new Dictionary<string, string>();
		mSections[""] = section;
		foreach (var raw in File.ReadAllLines(path))
		{
			string line = raw.Trim();
			if (line.Length == 0 || line[0] == ';' || line[0] == '#') continue;
			if (line[0] == '[' && line.EndsWith("]"))
			{
				string name = line.Substring(1, line.Length - 2).Trim();
				if (!mSections.TryGetValue(name, out section)) mSections[name] = section = new Dictionary<string, string>();
				continue;
			}
			int eq = line.IndexOf('=');
			if (eq < 0) continue;
			string value = line.Substring(eq + 1).Trim();
			if (value.Length > 1 && value[0] == '"' && value[value.Length - 1] == '"') value = value.Substring(1, value.Length - 2);
			section[line.Substring(0, eq).Trim()] = value;
		}
	}

	public string ReadValue(string sectionName, string key, string defaultValue)
	{
		Dictionary<string, string> section;
		string value;
		return mSections.TryGetValue(sectionName, out section) && section.TryGetValue(key, out value) ? value : defaultValue;
	}

	public void Close()
	{
		mSections.Clear();
	}
}
