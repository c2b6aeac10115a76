/*
 * Saves a 2D vector as two floats in Base64 text through ConverterUtils. Reading back text that
 * decodes to any other number of floats yields the zero vector.
 */
using UnityEngine;

public class Vector2PlayerPrefsStrategyImpl : PlayerPrefsStrategyInterface
{
   public void writeToPlayerPrefs(string key, System.Object obj)
   {
      Vector2 v2  = (Vector2)obj;
      float[] arr = {v2.x, v2.y};

      string str = ConverterUtils.convertFloatArrayToString(arr);

      PlayerPrefs.SetString(key, str);
   }
   
   public System.Object readFromPlayerPrefs(string key)
   {
      string str      = PlayerPrefs.GetString(key);
      float[] floats  = ConverterUtils.convertStringToFloatArray(str);

      Vector2 v2      = Vector2.zero;
      if (floats.Length == 2)
          v2    = new Vector2(floats[0], floats[1]);
      
      return v2;
   }
}
