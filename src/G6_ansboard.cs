/*
 * Holds one answer board's state and scene references for G6_anscontrol and G6_MonsterAni.
 */
using UnityEngine;

public class G6_ansboard : LWF.LWFObject {
    public Renderer pic;
    public int boardid;
    public bool rightorwrong;
    public GameObject picall;
    public int ansid;
    public bool isover;
    public UILabel Label;
    public G6_MonsterAni MonsterAni;
}
