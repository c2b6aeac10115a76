/*
 * Per-board data set by G4_anscontrol: rightorwrong is 1 for right and 2 for wrong, and ansid is
 * the id recorded in the stage result.
 */
using UnityEngine;

public class G4_ansboard : MonoBehaviour {

	public Renderer pic;
	public int boardid;
	public int rightorwrong;
	public Transform rope;

	public GameObject picall;

	public int ansid;
	public UILabel Anstext;

}
