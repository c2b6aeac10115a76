/*
 * One monkey's answer board: right or wrong, server id, picture and label.
 */
using UnityEngine;

public class G1_ansboard : MonoBehaviour {
	public Renderer pic;
	public bool rightorwrong;
	public GameObject picall;
	public int ansid;
	public UILabel Anstext;
}
