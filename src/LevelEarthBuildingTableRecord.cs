// One building placed on a level's surface; Begin <= progress < End shows it, Color is RRGGBB.
public class LevelEarthBuildingTableRecord
{
	public string Id;
	public string BuildingId;
	public float Angle;
	public float Height;
	public float Begin;
	public float End;
	public float Rotate;
	public float Scale;
	public LevelEarthBuildingLayer Layer;
	public LevelEarthBuildingAction Action;
	public string Color;
}
