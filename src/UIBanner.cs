/*
 * Loads the lobby banner at Start, using the iOS URL on iPhone and the general one elsewhere. Once
 * the image arrives, it goes on the child UITexture and the first child UISprite is hidden.
 */
using UnityEngine;
using CasualLib;

public class UIBanner : MonoBehaviour
{
	public UIBanner() : base() {}

    void Start()
    {
        var loader = WwwTextureBackgroindLoader.Create();

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            loader.Setup.BaseUrl = PicServer.BannerIOSUrl;
        }
        else
        {
            loader.Setup.BaseUrl = PicServer.BannerUrl;
        }

        loader.Setup.IsUsedMemoryCache = true;
        loader.OnLoadedFinish += OnBannerLoadedSuccess;
        loader.Ready();
    }

    void OnBannerLoadedSuccess(Texture2D image)
    {
        // The load completes asynchronously, so the component may be destroyed by then; Unity's
        // overloaded == makes this check true in that case.
        if (this == null)
        {
            return;
        }

        image.filterMode = FilterMode.Bilinear;
        image.wrapMode = TextureWrapMode.Clamp;

        var texture = GetComponentInChildren<UITexture>();
        if (texture == null)
        {
            return;
        }
        texture.mainTexture = image;

        var sprite = GetComponentInChildren<UISprite>();
        if (sprite == null)
        {
            return;
        }
        sprite.gameObject.SetActive(false);
    }
}
