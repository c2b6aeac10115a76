// Stand-in for HOTween (Holoville.HOTween): src only names its namespaces, so each holds one marker type.
namespace Holoville.HOTween
{
	public static class HOTween { }
}

namespace Holoville.HOTween.Plugins
{
	public static class Marker { }
}
