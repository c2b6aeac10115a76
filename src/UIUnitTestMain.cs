/*
 * Draws a toggle button for every active debug panel on this object, in rows, and then draws the
 * panels that are switched on.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIUnitTestMain : MonoBehaviour
{
	void OnGUI()
	{
		GUILayout.BeginVertical("Box");
		
		Dictionary<int, HashSet<UIUnitTestBase>> unitLines = new Dictionary<int, HashSet<UIUnitTestBase>>();
		int splitAtUnitCount = 3;
		int unitLineIndex = 0;
		// Panels are fetched again on every OnGUI call, so components added at runtime show up on
		// the next pass.
		UIUnitTestBase[] units = GetComponents<UIUnitTestBase>();

		foreach (UIUnitTestBase unit in units)
		{
			if (unitLines.ContainsKey(unitLineIndex))
			{
				unitLines[unitLineIndex].Add(unit);
			}
			else
			{
				unitLines.Add(unitLineIndex, new HashSet<UIUnitTestBase>());
				unitLines[unitLineIndex].Add(unit);
			}


			// A row closes at three entries: seven panels give rows of 3, 3 and 1.
			if (unitLines[unitLineIndex].Count >= splitAtUnitCount)
			{
				unitLineIndex++;
			}
		}
        

		foreach (HashSet<UIUnitTestBase> line in unitLines.Values)
		{
			GUILayout.BeginHorizontal();

			foreach (UIUnitTestBase unit in line)
			{
				if (!unit.IsActive)
				{
					continue;
				}

				if (GUILayout.Button(unit.GetType().ToString(), GUILayoutDefine.Options))
				{
					unit.IsShow = !unit.IsShow;
				}
			}

			GUILayout.EndHorizontal();
		}
		GUILayout.EndVertical();

		foreach (UIUnitTestBase unit in units)
		{
            if (unit.IsActive && unit.IsShow)
            {
                // Panels are drawn below the button block in component order.
                unit.OnGUILayout();
            }
		}
	}
}
