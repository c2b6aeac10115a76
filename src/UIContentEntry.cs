/*
 * Parses a row: column 0 as integer ID, column 1 as text with all double quotes removed.
 */
using UnityEngine;

public class UIContentEntry : GUtTableEntry
{
	public int m_ID = 0;
	public string m_Text = null;

	public override void _Update(string[] sRow)
	{
		m_ID = int.Parse(sRow[0]);

		m_Text = sRow[1];

		m_Text = m_Text.Replace("\"", string.Empty);
	}
}
