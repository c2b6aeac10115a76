// Stand-in for the ex2D plugin: the namespaces the game's scripts name.
namespace ex2D.Detail
{
	class Namespace { }
}
