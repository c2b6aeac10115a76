using UnityEngine;

// Marks the scene's back button: every FormStatus sends its events to it as well as to its form.
public class BackButton : MonoBehaviour
{
}
