/*
 * A loader yielding the response as a Texture2D, paired with YwWwwCreator and WebLoaderPoolProxy.
 */
using UnityEngine;
using CasualLib;

public class WwwTextureLoader : WwwLoader<WwwTextureLoader, Texture2D, YwWwwCreator , WebLoaderPoolProxy>
{
    public WwwTextureLoader()
    {
    }

    protected override Texture2D Fetch(WWW request)
    {
        return request.texture;
    }
}
