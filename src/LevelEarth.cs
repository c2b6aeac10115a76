/*
 * Draws a yellow editor sphere at its position. Its handlers named after RegisterStatus and
 * BuyStatus both reset it to the same fixed local position.
 */
using CasualLib;
using UnityEngine;

public class LevelEarth : GameBehaviour
{
	private void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;

		Gizmos.DrawSphere(transform.position, 10f);
	}

	private void OnRegisterStatusEnable()
	{
		transform.localPosition = new Vector3(0, -1295f, 0);
	}

	private void OnBuyStatusEnable()
	{
		transform.localPosition = new Vector3(0, -1295f, 0);
	}
}
