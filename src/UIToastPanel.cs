/*
 * Declares UIToastPanel, a MonoBehaviour with no members.
 */
using UnityEngine;

public class UIToastPanel : MonoBehaviour
{}
