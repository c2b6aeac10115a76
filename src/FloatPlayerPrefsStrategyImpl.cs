/*
 * Stores floats directly in PlayerPrefs; a write needs a boxed float, since unboxing a double or
 * int throws.
 */
using UnityEngine;

public class FloatPlayerPrefsStrategyImpl : PlayerPrefsStrategyInterface
{
   public void writeToPlayerPrefs(string key, System.Object obj)
   {
      PlayerPrefs.SetFloat(key, (float) obj);        
   }
   
   public System.Object readFromPlayerPrefs(string key)
   {
      return PlayerPrefs.GetFloat(key);
   }
}
