using CasualLib;
using UnityEngine;

// Puts a level's surface from the pool under this transform, turned to the setup's orientation in the
// world (the surface reads its orientation from there), and loads its buildings and buttons.
public class LevelEarthSurfaceGenerator : MonoBehaviour
{
	public void Generate(LevelEarthSurfaceGeneratorSetup setup)
	{
		var surface = ResourcePool.Generate<LevelEarthSurface>(LevelEarthCategoryTable.Find(setup.Level).ToString());
		surface.transform.SetParent(transform, false);
		surface.transform.localPosition = Vector3.zero;
		surface.transform.rotation = Quaternion.AngleAxis(setup.Orientation, Vector3.forward);
		surface.Level = setup.Level;

		surface.AttachResource(setup);
	}
}
