/*
 * Process-wide result cache keyed by URL string. Each TContent type has its own static dictionary,
 * so a Texture2D and a string cached for one URL do not collide. Entries stay until Remove or
 * Clear.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CasualLib
{
    public class WebLoaderMemoryCache<TContent>
    {
        static Dictionary<string, TContent> mData = new Dictionary<string, TContent>();

        public static bool IsHas(string url)
        {
            return mData.ContainsKey(url);
        }

        public static TContent Get(string url)
        {
            if (mData.ContainsKey(url))
            {
                return mData[url];
            }
            // A missing key returns default, such as null for reference types; IsHas tells a
            // missing entry from a stored default.
            return default(TContent);
        }

        public static void Set(string url, TContent content)
        {
            mData[url] = content;
        }

        public static void Remove(string url)
        {
            if (mData.ContainsKey(url))
            {
                mData.Remove(url);
            }
        }

        public static void Clear()
        {
            mData.Clear();
        }
    }
}
