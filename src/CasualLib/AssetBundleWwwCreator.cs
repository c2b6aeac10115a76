/*
 * Fetches through Unity's asset bundle cache-or-download call using the setup's Url, Version and
 * Crc; Post entries and Headers are not used.
 */
using UnityEngine;

namespace CasualLib
{
    public class AssetBundleWwwCreator : WwwCreator
    {
        public override WWW Create(WebLoaderSetup setup)
        {
            return WWW.LoadFromCacheOrDownload(setup.Url, setup.Version, setup.Crc);
        }
    }
}
