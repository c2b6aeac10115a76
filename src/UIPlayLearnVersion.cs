/*
 * Reads the play-learn UI version from config once and caches it; IsLevelEarth is true only when
 * that value is exactly "2".
 */
using UnityEngine;

public class UIPlayLearnVersion
{
    private static string _version = null;
    public static string Version
    {
        get
        {
            if (_version == null)
            {
                _version = LoadFile();
            }
            return _version;
        }
    }

    public static bool IsLevelEarth()
    {
        return Version == "2";
    }

    static string LoadFile()
    {
        return Config.Load("UI", "PlayLearn");
    }
}
