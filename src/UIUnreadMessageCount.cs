/*
 * Unread-message badge. On start it loads the count in the background and shows the label and icon
 * when the count is not "0". Reload, called from the parent center page, sets or clears them
 * directly.
 */
using UnityEngine;
using LitJson;

public class UIUnreadMessageCount : CasualLib.GameBehaviour 
{
    private UILabel lable
    {
        get
        {
            return cache.Fetch<UILabel>("lable");
        }
    }

    private UITexture texture
    {
        get
        {
            return cache.FetchSibling<UITexture>("texture");
        }
    }

    void Start()
    {
        var loader = WwwTextBackgroindLoader.UnreadMessageCountLoader();
        loader.OnLoadedFinish += (json) =>
        {
            // Ignores a reply that arrives after this object was destroyed.
            if (this == null)
            {
                return;
            }

            JsonData jsonData = JsonMapper.ToObject(json);
            bool valid = (bool)jsonData["valid"];
            if (valid)
            {
                var data = jsonData["data"]["Count"].ToString();

                // A zero count leaves the badge in its initial state here; only Reload hides it.
                if (data != "0")
                {
                    this.lable.text = data;
                    this.texture.enabled = true;
                }
            }
        };
        loader.Ready();
    }

    public void Reload(string value)
    {
        if (value != "0")
        {
            lable.text = value;
            texture.enabled = true;
        }
        else
        {
            lable.text = string.Empty;
            texture.enabled = false;
        }
    }
}
