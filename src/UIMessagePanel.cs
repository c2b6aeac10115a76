using UnityEngine;

public class UIMessagePanel : MonoBehaviour
{
	void Update () {
		// 먼저 UIMessageBox 가 화면에 보여지고 있는지 검사
		if (GetComponentInChildren<UIMessageBoxShowingState>() == null) {
			// 현재 보여지지 않고 있다면, 보여줄 준비가 되어있는지 검사
			var readyMsgBox = GetComponentInChildren<UIMessageBoxReadyState>();
			if (readyMsgBox != null) {
				readyMsgBox.Show();
			}
		}
	}
}
