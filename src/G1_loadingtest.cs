/*
 * Holds an empty AfterTeleport handler and does nothing else.
 */
using UnityEngine;

public class G1_loadingtest : MonoBehaviour {


	  void AfterTeleport ()
	  {
		
		
	  }
	  	

}
