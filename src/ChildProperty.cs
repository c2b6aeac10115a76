/*
 * Holds one child profile; OnSelected copies it into PlayerPropertiy's static fields as the
 * current child.
 */
using UnityEngine;

public class ChildProperty : MonoBehaviour {
		public string Id;
		public string PhotoUrl;
		public string Sex;
		public string Nickname;
		
		public void OnSelected()
		{
			PlayerPropertiy.ChildId = Id;
			PlayerPropertiy.ChildNickname = Nickname;
			PlayerPropertiy.ChildSex = Sex;
			PlayerPropertiy.ChildPhotoUrl = PhotoUrl;
		}
}
