/*
 * A loader yielding the response as a Texture2D, using YwWwwCreator headers and the auto-retry
 * background pool proxy.
 */
using UnityEngine;
using CasualLib;

public class WwwTextureBackgroindLoader : WwwLoader<WwwTextureBackgroindLoader, Texture2D, YwWwwCreator, AutoRetryBackgroundWebLoaderPoolProxy>
{
    public WwwTextureBackgroindLoader()
    {
    }

    protected override Texture2D Fetch(WWW request)
    {
        return request.texture;
    }
}
