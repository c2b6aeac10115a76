/*
 * Declares the app's saved preference strings on a persistent singleton. The class attribute
 * carries the name YW with updateOnInstantiation set, while each field marked Persistent without
 * arguments gets an empty name and a false flag.
 */
using UnityEngine;
using ex2D;

[Persistent("YW",true)]
public class PlayerPreferences : PersistentMonoSingleton<PlayerPreferences>
{
        [Persistent]
    public string ClassroomList;
    
        [Persistent]
    public string OldClassroomList;

    [Persistent]
    public string SongList;

        [Persistent]
    public string OldSongList;
    
    [Persistent]
    public string StoryList;

        [Persistent]
    public string OldStoryList;

    [Persistent]
    public string AppList;

        [Persistent]
    public string OldAppList;

   [Persistent]
   public string NewStoreList;

      [Persistent]
   public string OldStoreList;

   [Persistent]
   public string PurchaseList;

   [Persistent]
   public string BgBase64String;
}
