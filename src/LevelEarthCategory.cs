// The look of a level's surface and inside: each name is the resource id of their templates.
public enum LevelEarthCategory
{
	Desert,
	Forest,
	Ocean,
}
