/*
 * Request description read by WebLoader and the WWW creators.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CasualLib
{
    public class WebLoaderSetup
    {
        public string BaseUrl;
        public Dictionary<string, string> Get = new Dictionary<string, string>();
        public Dictionary<string, object> Post = new Dictionary<string, object>();
        public Dictionary<string, string> Headers = new Dictionary<string, string>();
        /// <summary>
        /// AssetBundleWwwCreator passes Version and Crc to the asset bundle cache.
        /// </summary>
        public int Version = 1;
        public uint Crc;
        public bool IsUsedMemoryCache;
        public WwwLoaderChnnel Chnnel;

        /// <summary>
        /// With no Get entries this is BaseUrl unchanged; otherwise it is BaseUrl, a question mark
        /// and QueryString.ToString(Get), rebuilt on every read. It also serves as the memory cache
        /// key.
        /// </summary>
        public string Url
        {
            get
            {
                if (Get.Count == 0) { return BaseUrl; }
                return string.Format("{0}?{1}", BaseUrl, QueryString.ToString(Get));
            }
        }
    }
}
