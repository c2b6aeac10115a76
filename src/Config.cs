/*
 * Reads string settings from Config.ini in the streaming assets folder, opening the file on the
 * first Load and keeping it open until Close resets the flag.
 */
using UnityEngine;
using System.IO;

public class Config  {
    static bool isInitial = false;
    static INIParser ini = new INIParser();

    static void Initial()
    {
        if (!isInitial)
        {
            ini.Open(Path.Combine(Application.streamingAssetsPath, "Config.ini"));
            isInitial = true;
        }
    }

    public static string Load(string sectionName, string key)
    {
        Initial();
        // A missing section or key yields an empty string rather than null.
        return ini.ReadValue(sectionName, key, string.Empty);
    }

    public static void Close()
    {
        if (isInitial)
        {
            ini.Close();
            isInitial = false;
        }
    }
}
