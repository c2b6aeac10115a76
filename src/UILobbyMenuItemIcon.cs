/*
 * Shows an item's icon in its ImageTexture child and routes clicks on it. Start asks
 * LobbyMenuItemIconLoader to load the icon, and the result comes back through the finish or error
 * notification, both of which go through the icon setter. Setting null shows the loading visuals
 * and disables the collider; setting a texture sizes and shows it. After an error the shared
 * reload icon is shown, and clicking any reload icon retries every icon that failed.
 */
using CasualLib;
using UnityEngine;

public class UILobbyMenuItemIcon : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances; IsReloadIcon tells a failed icon apart by comparing against this
    /// reference.
    /// </summary>
    static Texture2D reloadIcon = Resources.Load("btn_icon_reload") as Texture2D;
    /// <summary>
    /// Applied once a texture is set; UISongsMenu lowers it to 0.5 when the media file is not on
    /// disk.
    /// </summary>
    public float Alpha = 1.0f;
    public string IconName = string.Empty;

    UITexture _uiTexture;
    Texture _icon;

    UITexture uiTexture
    {
        get
        {
            if (_uiTexture == null)
            {
                _uiTexture = transform.FindChild("ImageTexture").GetComponent<UITexture>();
            }
            return _uiTexture;
        }
    }

    Transform loadingCircle;
    Transform background;

    Texture icon
    {
        get
        {
            return uiTexture.mainTexture;
        }
        set
        {
            uiTexture.mainTexture = value;
            // Null means still loading: the texture is hidden and the collider disabled, so clicks
            // are ignored.
            if (value == null)
            {
                ShowLoading();
                uiTexture.alpha = 0.0f;
                this.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                // Scales the texture to its pixel size; a 128×96 texture gets scale (128, 96, z).
                uiTexture.transform.localScale = new Vector3(value.width, value.height, uiTexture.transform.localScale.z);
                uiTexture.alpha = Alpha;
                HideLoading();
                this.GetComponent<BoxCollider>().enabled = true;
            }
        }
    }

    void Awake()
    {
        loadingCircle = transform.FindChild("LoadingCircle");
        background = transform.FindChild("BG");
    }

    void Start()
    {
        LobbyMenuItemIconLoader.Load(this);
    }

    void ShowLoading()
    {
        if (loadingCircle != null)
        {
            loadingCircle.gameObject.SetActive(true);
        }
        if (background != null)
        {
            background.gameObject.SetActive(true);
        }
    }

    void HideLoading()
    {
        if (loadingCircle != null)
        {
            loadingCircle.gameObject.SetActive(false);
        }
        if (background != null)
        {
            background.gameObject.SetActive(false);
        }
    }

    void Reload()
    {
        icon = null;
        LobbyMenuItemIconLoader.Load(this);
    }

    /// <summary>
    /// A reload icon retries every reload icon in the scene; otherwise every click handler on this
    /// object gets OnItemClick.
    /// </summary>
    void OnClick()
    {
        if (IsReloadIcon() == true)
        {
            foreach (UILobbyMenuItemIcon obj in FindObjectsOfType<UILobbyMenuItemIcon>())
            {
                if (obj.IsReloadIcon() == true)
                {
                    obj.Reload();
                }
            }
        }
        else
        {
            foreach (UILobbyMenuItemClickHandler ic in GetComponents<UILobbyMenuItemClickHandler>())
            { ic.OnItemClick(); }
        }
    }

    void OnReceiveLoadedErrorNotify()
    {
        icon = reloadIcon;
    }

    void OnReceiveLoadedFinishNotify(Texture2D pic)
    {
        icon = pic;
    }

    public bool IsReloadIcon()
    {
        return uiTexture.mainTexture == reloadIcon;
    }
}
