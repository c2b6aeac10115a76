/*
 * Dialogs on the project's UIAlert message boxes ("WWW/UIMessageBox" with a text content and
 * buttons); they show on the alert overlay whatever parent the caller names. UIDialog asks to
 * confirm: its OK button runs onOk, its cancel button and the close button only close it. UIMessage
 * tells something: its OK button runs onOk. Empty button texts get the default ones.
 */
using UnityEngine;

public class CUIManager : Daemon<CUIManager>
{
	public void UIDialog(Transform parent, string content, string okText, string cancelText, CUIMessageBox.OKEventHandler onOk)
	{
		UIMessageBox box = Box(content, okText, onOk);
		AddButton(box, string.IsNullOrEmpty(cancelText) ? "取消" : cancelText);
		box.Show();
	}

	public void UIMessage(Transform parent, string content, string okText, CUIMessageBox.OKEventHandler onOk)
	{
		Box(content, okText, onOk).Show();
	}

	UIMessageBox Box(string content, string okText, CUIMessageBox.OKEventHandler onOk)
	{
		UIMessageBox box = UIAlert.AddUIMessageBox("WWW/UIMessageBox");
		UIMessageBoxTextContent text = box.AddContent<UIMessageBoxTextContent>();
		text.ResourcePath = "WWW/UIMessageBoxTextContent";
		text.Text = content;
		UIMessageBoxButton ok = AddButton(box, string.IsNullOrEmpty(okText) ? "确定" : okText);
		ok.OnClick += () => {
			if (onOk != null) {
				onOk();
			}
		};
		return box;
	}

	UIMessageBoxButton AddButton(UIMessageBox box, string text)
	{
		UIMessageBoxButton button = box.AddButton<UIMessageBoxButton>();
		button.ResourcePath = "WWW/UIMessageBoxButton";
		button.Text = text;
		return button;
	}
}
