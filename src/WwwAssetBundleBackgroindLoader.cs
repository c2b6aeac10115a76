/*
 * A loader yielding the downloaded AssetBundle, paired with the background pool proxy and the
 * asset-bundle request creator.
 */
using UnityEngine;
using CasualLib;

public class WwwAssetBundleBackgroindLoader : WwwLoader<WwwAssetBundleBackgroindLoader, AssetBundle, AssetBundleWwwCreator, BackgroundWebLoaderPoolProxy>
{
    public WwwAssetBundleBackgroindLoader()
    {
    }

    protected override AssetBundle Fetch(WWW request)
    {
        return request.assetBundle;
    }
}
