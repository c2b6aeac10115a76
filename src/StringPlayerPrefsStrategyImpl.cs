/*
 * Stores strings directly in PlayerPrefs; a write casts, so passing a non-string object throws.
 */
using UnityEngine;

public class StringPlayerPrefsStrategyImpl : PlayerPrefsStrategyInterface
{
   public void writeToPlayerPrefs(string key, System.Object obj)
   {
      PlayerPrefs.SetString(key, (string) obj);   
   }
   
   public System.Object readFromPlayerPrefs(string key)
   {
      return PlayerPrefs.GetString(key);
   }
}
