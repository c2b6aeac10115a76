// Each name is a child of the surface; a building goes right before its layer's child.
public enum LevelEarthBuildingLayer
{
	Sky,
	Background,
	Surface,
	Foreground,
}
