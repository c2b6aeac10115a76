/*
 * The lanes of WwwLoaderPool: each lane loads one request at a time, so asset bundles don't hold up
 * the other requests.
 */
namespace CasualLib
{
    public enum WwwLoaderChnnel
    {
        Normal,
        Asset,
    }
}
