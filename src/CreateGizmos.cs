/*
 * Draws a yellow sphere of the set radius around this object in the editor.
 */
using UnityEngine;

public class CreateGizmos : MonoBehaviour {
	public float radius;

	void OnDrawGizmos(){
	
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(transform.position, radius);
	}
}
