using UnityEngine;

// Marks the root canvas of the LevelEarth forms: every GameStatus sends its events to each one.
[RequireComponent(typeof(Canvas))]
public class UIRootCanvas : MonoBehaviour
{
}
