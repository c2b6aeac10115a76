/*
 * Turns CSV text into rows of field strings. ToList splits on '\n' and runs one regex per line,
 * and ToDictionary keys the resulting rows by their first field.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace CasualLib {
	public class CsvReader {
		private string content = string.Empty;
		public CsvReader(string content) {
			this.content = content;
		}
		public Dictionary<int, List<string>> ToDictionary() {
			List<List<string>> listTable = ToList();
			Dictionary<int, List<string>> table = new Dictionary<int, List<string>>();
			foreach(List<string> list in listTable) {
				// An empty line (as after the text's last newline) holds no row. Every other row
				// must have an integer first field and ids must be unique, because Dictionary.Add
				// throws on a repeat.
				if (list.Count == 0) {
					continue;
				}
				table.Add(Convert.ToInt32(list[0]), list);
			}
			return table;
		}
		public List<List<string>> ToList() {
			string[] lines = content.Split('\n');
			var res = new List<List<string>>();
			foreach (var line in lines) {
				var lineList = SplitLine(line);
				res.Add(lineList);
			}
			return res;
		}
		private List<string> SplitLine(string line) {
			// A field is a quoted run (commas allowed, "" kept as two quote characters), an
			// unquoted run with no commas or line breaks, or an empty spot before a comma. For
			// example, 1,"a,b",c gives 1, a,b and c.
			string regex = "(((?<x>(?=[,\\r\\n]+))|\"(?<x>([^\"]|\"\")+)\"|(?<x>[^,\\r\\n]+)),?)";
			var res = new List<string>();
			foreach (Match m in Regex.Matches(line, regex, RegexOptions.ExplicitCapture)) {
				res.Add(m.Groups[1].Value.Replace(@"\n", "\n"));
			}
			return res;
		}
	}
}
