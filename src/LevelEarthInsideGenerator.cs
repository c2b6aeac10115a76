/*
 * Takes a pooled inside panel for the focus level's category, parents it here with zero position
 * and rotation, and starts loading its buttons.
 */
using CasualLib;
using UnityEngine;

public class LevelEarthInsideGenerator : MonoBehaviour
{
	public void Generate(LevelEarthInsideGeneratorSetup setup)
	{
		var inside = ResourcePool.Generate<LevelEarthInside>(setup.Type.ToString());
		inside.transform.SetParent(transform, false);
		inside.transform.localPosition = Vector3.zero;
		inside.transform.rotation = Quaternion.AngleAxis(0f, Vector3.forward);

		inside.AttachKnowledgeButton(setup);
	}
}
