/*
 * Data holder for one answer board's picture, label, correctness, id and state.
 */
using UnityEngine;

public class G5_ansboard : LWFObject {
	public Renderer pic;
	public int boardid;
	public bool rightorwrong;
	public GameObject picall;
	public int ansid;
	public bool isover;
	public UILabel Label;
}
