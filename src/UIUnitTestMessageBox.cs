/*
 * Debug panel that opens a sample message box, adds a child-lock flow to this object, or loads
 * test announcements and shows them one after another.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIUnitTestMessageBox : UIUnitTestBase
{
	public override void OnGUILayout()
	{
		if (GUILayout.Button("Open", GUILayoutDefine.Options))
		{
			UIMessageBox message = UIAlert.AddUIMessageBox("WWW/UIMessageBox");
			UIMessageBoxButton button = message.AddButton<UIMessageBoxButton>();
			button.ResourcePath = "WWW/UIMessageBoxButton";
			button.Text = "ABA";

			UIMessageBoxTextContent content = message.AddContent<UIMessageBoxTextContent>();
			content.ResourcePath = "WWW/UIMessageBoxTextLeftContent";
			content.Text = "Testsadsaxzxzcxzcxzcxzczxczxczxcdasd\nasdasdazczxczczxcsds";

			message.Show();
		}

		if (GUILayout.Button("ChildLock", GUILayoutDefine.Options))
		{
			UIFlowChildLock a = gameObject.AddComponent<UIFlowChildLock>();
			// SendMessage reaches every component on this object, including the flow just added,
			// with an empty string argument.
			a.SendMessage("GenUILock", string.Empty);
		}

        if (GUILayout.Button("UIAnnouncement", GUILayoutDefine.Options))
        {
            AnnouncementSetting.Set(AnnouncementSetting.TestingString());
            FlowAnnouncement();
        }
	}

    /// <summary>
    /// Shows the first pending announcement and removes it from the list; closing it calls this
    /// method again, so announcements appear in turn until the list is empty.
    /// </summary>
    void FlowAnnouncement()
    {
        if (!AnnouncementSetting.IsHaveAnySetting())
        {
            return;
        }

        if (AnnouncementSetting.Setup.Count > 0)
        {
            AnnouncementSingleSetting setup = AnnouncementSetting.Setup.First<AnnouncementSingleSetting>();
            
            UIAnnouncement announcement = UIAlert.AddUIAnnouncement("WWW/UIAnnouncement");
            announcement.Setup.Info = setup;
            announcement.OnCloseClick += FlowAnnouncement;


            // The content component is chosen by the setting's type: image content for image
            // settings, text content otherwise.
            if (setup.IsImageType())
            {
                UIAnnouncementImageContent announcementImageContent = announcement.AddContent<UIAnnouncementImageContent>();
            }
            else
            {
                UIAnnouncementTextContent announcementTextContent = announcement.AddContent<UIAnnouncementTextContent>();
            } 

            announcement.Show();
            AnnouncementSetting.Setup.Remove(setup);
        }
    }
}
