/*
 * Unity component with empty Start and Update callbacks, so it adds no per-frame behavior.
 */
using UnityEngine;

public class GameLoadtxt : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
	
	}
}
