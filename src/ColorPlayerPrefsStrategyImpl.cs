/*
 * Saves a color's four channels as Base64 text through ConverterUtils and restores them in r, g,
 * b, a order. Decoded text holding any other number of floats yields white.
 */
using UnityEngine;

public class ColorPlayerPrefsStrategyImpl : PlayerPrefsStrategyInterface
{
   public void writeToPlayerPrefs(string key, System.Object obj)
   {
      Color c     = (Color) obj;
      float[] arr = {c.r, c.g, c.b, c.a};

      string str = ConverterUtils.convertFloatArrayToString(arr);

      PlayerPrefs.SetString(key, str);
   }
   
   public System.Object readFromPlayerPrefs(string key)
   {
      string str      = PlayerPrefs.GetString(key);
      float[] floats  = ConverterUtils.convertStringToFloatArray(str);

      Color c         = Color.white;
      if (floats.Length == 4)
          c    = new Color(floats[0], floats[1], floats[2], floats[3]);
      
      return c;
   }
}
