/*
 * Holds a shared list of background suits, picks one at random and loads its background image
 * bytes from streaming assets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UISuit
{
    static int _selectedIndex = 0;
    public static int SelectedIndex { get { return _selectedIndex; } }

    static List<UISuitSetup> uiSuitList = new List<UISuitSetup>();

    public void AddSuit(UISuitSetup setup)
    {
        uiSuitList.Add(setup);
    }

    public static void RandomSelect()
    { 
        // The int overload of Range excludes the upper bound, so with 3 suits the index is 0, 1 or
        // 2.
        _selectedIndex = UnityEngine.Random.Range(0, uiSuitList.Count);
    }

    public static string FileName(string type)
    {
        return string.Format("Background/{0}.png", uiSuitList[_selectedIndex].Setup[type]);
    }

    public static byte[] GetBackgroundBytes(string type)
    {
        string path = System.IO.Path.Combine(Application.streamingAssetsPath, FileName(type));
        // Paths with a URL scheme are fetched with WWW, spinning until done; other paths are read
        // straight from disk.
        if (path.Contains("://"))
        {
            WWW www = new WWW(path);
            while (!www.isDone) { }
            return www.bytes;
        }
        else
        {
            return File.ReadAllBytes(path);
        }
    }
}           
