/*
 * When AfterTeleport is called, it starts the game through G2_MainGame.Startgame.
 */
using UnityEngine;

public class G2_loadingtest : MonoBehaviour {
	
	void AfterTeleport () {

		G2_MainGame.Maingameobject.GetComponent<G2_MainGame>().Startgame();
	}
}
