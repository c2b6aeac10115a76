/*
 * Empty marker component that AnimationStar finds to place the end of the reward path.
 */
using UnityEngine;

public class AnimationStarAnchor : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
