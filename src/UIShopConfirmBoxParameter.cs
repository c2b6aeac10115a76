using UnityEngine;

// What a store box shows (the product) and whom it answers: CallWhenResult is sent to EventReceiver with a ResultPacket.
public class UIShopConfirmBoxParameter
{
	public StorelItemAttacher Attacher;
	public GameObject Parent;
	public GameObject EventReceiver;
	public string CallWhenResult;
}
