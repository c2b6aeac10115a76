/*
 * A loader yielding the downloaded AssetBundle, paired with WebLoaderPoolProxy and the
 * asset-bundle request creator.
 */
using UnityEngine;
using CasualLib;

public class WwwAssetBundleLoader : WwwLoader<WwwAssetBundleLoader, AssetBundle, AssetBundleWwwCreator, WebLoaderPoolProxy>
{
    public WwwAssetBundleLoader()
    {
    }

    protected override AssetBundle Fetch(WWW request)
    {
        return request.assetBundle;
    }
}
