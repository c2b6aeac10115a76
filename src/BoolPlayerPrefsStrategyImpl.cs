/*
 * Stores a bool as the integer 1 or 0; on read only 1 counts as true, so a missing key reads
 * false.
 */
using UnityEngine;

public class BoolPlayerPrefsStrategyImpl : PlayerPrefsStrategyInterface
{
   public void writeToPlayerPrefs(string key, System.Object obj)
   {
      bool value = (bool) obj;
      PlayerPrefs.SetInt(key, (value ? 1 : 0));   
   }
   
   public System.Object readFromPlayerPrefs(string key)
   {
      int intVal = PlayerPrefs.GetInt(key);
      return intVal == 1;
   }
}
