using UnityEngine;

public class G1_scoreboard : MonoBehaviour {
	
	private Vector3 screenwh;
	// Use this for initialization
	void Start () {
	
	}
}
