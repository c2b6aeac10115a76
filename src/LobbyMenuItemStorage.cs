/*
 * Remembers, per child and per menu category, which item ids have already been opened, so the
 * lobby can flag every other item as new. On first use the lists are read from PlayerPrefs as JSON
 * arrays and cached in a static dictionary. Each click writes the list back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

public class LobbyMenuItemStorage
{
    public static string Song = "YW.OldSongList";
    public static string Story = "YW.OldStoryList";
    public static string App = "YW.OldAppList";
    public static string Classroom = "YW.OldClassroomList";
    public static string Store = "YW.OldStoreList";

    private static Dictionary<string, List<object>> oldItemList = new Dictionary<string, List<object>>();
    private static string[] oldItemListIndex = {Classroom, Song, Story, App, Store};

    private static bool isInistal = false;

    private static void initial()
    {
        if (isInistal == false)
        {
            Load();
            isInistal = true;
        }
    }

    public static void Clear()
    {
    	isInistal = false;
    	oldItemList.Clear();
    }

    /// <summary>
    /// Keys join the category prefix with the stored child id, so cid 42 turns Song into
    /// YW.OldSongList42. The cached lists keep the previous child's data until Clear runs.
    /// </summary>
    private static string PlayerPrefsKey(string type)
    {
        return string.Format("{0}{1}", type, PlayerPrefs.GetString("cid"));
    }

    private static void Load()
    {
        foreach (var index in oldItemListIndex)
        {
            string str = PlayerPrefs.GetString(PlayerPrefsKey(index));
            if (string.IsNullOrEmpty(str))
            {
                oldItemList[index] = new List<object>();
            }
            else
            {
                oldItemList[index] = Json.Deserialize(str) as List<object>;
            }
        }
    }

    public static bool IsNewItem(string type, string itemId)
    {
        initial();
        // type must be one of the five category strings; any other value is not a dictionary key
        // and throws KeyNotFoundException.
        return (oldItemList[type].Contains(itemId) == false);
    }

    public static void OnNewItemClick(string type, string itemId)
    {
        initial();
        oldItemList[type].Add(itemId);
        var str = Json.Serialize(oldItemList[type]);
        PlayerPrefs.SetString(PlayerPrefsKey(type), str);
        PlayerPrefs.Save();
    }
}
