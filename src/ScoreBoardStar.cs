/*
 * Holds a single public Star GameObject reference and has no behaviour.
 */
using UnityEngine;

public class ScoreBoardStar : MonoBehaviour {
	public GameObject Star;
}
