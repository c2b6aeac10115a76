// The sky of the surface at 60° (Previous), 300° (Next) and 0° (Focus).
public enum LevelEarthBuildingSkySlot
{
	Previous,
	Next,
	Focus,
}
