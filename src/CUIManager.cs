/*
 * Dialogs on the project's UIAlert message boxes ("WWW/UIMessageBox" with a text content and
 * buttons); they show on the alert overlay whatever parent the caller names. UIDialog asks to
 * confirm: its OK button runs onOk, its cancel button and the close button only close it. UIMessage
 * tells something: its OK button runs onOk. Empty button texts get the default ones. The store's
 * boxes answer their receiver: EventReceiver.SendMessage(CallWhenResult, ResultPacket).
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

	// What a package holds; its buy button answers ResultPacket 1, its cancel only closes.
	public CUIPackageDetailBox UIPackageDetailBox(UIShopConfirmBoxParameter param)
	{
		var detail = new CUIPackageDetailBox();
		string content = string.Format("{0}\n包含：{1}\n{2}", param.Attacher.ProductName, param.Attacher.ItemIDList, param.Attacher.PriceText);
		detail.Box = Box(content, "购买", () => Answer(param, 1));
		AddButton(detail.Box, "取消");
		detail.Box.Show();
		return detail;
	}

	// Asks to confirm the price: OK shows "购买中" until the purchase's DestroyMessageBox and answers
	// ResultPacket 1; cancel answers 0.
	public CUIPurchaseBuyingMessageBox UIShopConfirmBox(UIShopConfirmBoxParameter param)
	{
		var buying = new CUIPurchaseBuyingMessageBox();
		string content = string.Format("确定购买“{0}”吗？\n{1}", param.Attacher.ProductName, param.Attacher.PriceText);
		buying.Box = Box(content, "购买", () => {
			buying.Box = UIAlert.AddUIMessageBox("WWW/UIMessageBox");
			UIMessageBoxTextContent text = buying.Box.AddContent<UIMessageBoxTextContent>();
			text.ResourcePath = "WWW/UIMessageBoxTextContent";
			text.Text = "购买中…";
			buying.Box.Show();
			Answer(param, 1);
		});
		AddButton(buying.Box, "取消").OnClick += () => Answer(param, 0);
		buying.Box.Show();
		return buying;
	}

	void Answer(UIShopConfirmBoxParameter param, int id)
	{
		param.EventReceiver.SendMessage(param.CallWhenResult, new ResultPacket(id));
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
