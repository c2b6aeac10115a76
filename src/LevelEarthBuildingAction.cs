// How a building leaves while the knowledge selector opens; None stays put.
public enum LevelEarthBuildingAction
{
	None,
	Move,
	Fade,
}
