/*
 * Loads the announcement's image from its URL through a background loader. Once the image arrives,
 * it instantiates the image prefab under this content with the texture made pixel perfect from its
 * top-left corner.
 */
using CasualLib;
using UnityEngine;

public class UIAnnouncementImageContent : UIAnnouncementContent
{
    void Awake()
    {
        resoucePath = "WWW/UIAnnouncementImageContent";
    }

    public override void Show()
    {
        WwwTextureBackgroindLoader loader = WebLoader<WwwTextureBackgroindLoader, Texture2D, AutoRetryBackgroundWebLoaderPoolProxy>.Create();

        loader.Setup.BaseUrl = announcement.Setup.Info.ImageUrl();

        loader.OnLoadedFinish += delegate(Texture2D obj)
        {
            GameObject go = Instantiate(Resources.Load(resoucePath)) as GameObject;
            go.transform.parent = transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;

            UITexture component = go.GetComponentInChildren<UITexture>();
            component.mainTexture = obj;
            component.pivot = UIWidget.Pivot.TopLeft;
            component.MakePixelPerfect();
            GetComponentInParent<UIDraggablePanel>().ResetPosition();
        };

        loader.Ready();
        // The draggable panel is reset right after the load is started, and again in the finish
        // callback once the image is in.
        GetComponentInParent<UIDraggablePanel>().ResetPosition();
    }
}
