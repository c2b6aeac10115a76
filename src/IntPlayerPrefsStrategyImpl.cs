/*
 * Stores ints directly in PlayerPrefs; a write unboxes, so the object must be a boxed int.
 */
using UnityEngine;

public class IntPlayerPrefsStrategyImpl : PlayerPrefsStrategyInterface
{
   public void writeToPlayerPrefs(string key, System.Object obj)
   {
      PlayerPrefs.SetInt(key, (int) obj);   
   }
   
   public System.Object readFromPlayerPrefs(string key)
   {
      return PlayerPrefs.GetInt(key);
   }
}
