// Stand-in for the ex2D plugin: the namespaces the game's scripts name.
namespace ex2D.Detail
{
	class Marker { }
}

// An ex2D sprite: keeps its scale; nothing is drawn.
public class exSprite : UnityEngine.MonoBehaviour
{
	public UnityEngine.Vector2 scale = UnityEngine.Vector2.one;
}
