/*
 * Marker component that UIChildPhoto finds to reach the boy picture.
 */
using UnityEngine;

public class UIBoyChildPhoto : MonoBehaviour {
}
