/*
 * Carries no behaviour of its own; UIAlertPanel exposes it as the container for announcements.
 */
using UnityEngine;

public class UIAnnouncementPanel : MonoBehaviour
{
	void Start () {
	
	}
	
	void Update () {
	
	}
}
