/*
 * Saves a 3D vector as three floats in Base64 text through ConverterUtils. Reading back text that
 * decodes to any other number of floats yields the zero vector.
 */
using UnityEngine;

public class Vector3PlayerPrefsStrategyImpl : PlayerPrefsStrategyInterface
{
   public void writeToPlayerPrefs(string key, System.Object obj)
   {
      Vector3 v3  = (Vector3)obj;
      float[] arr = {v3.x, v3.y, v3.z};

      string str = ConverterUtils.convertFloatArrayToString(arr);

      PlayerPrefs.SetString(key, str);
   }
   
   public System.Object readFromPlayerPrefs(string key)
   {
      string str      = PlayerPrefs.GetString(key);
      float[] floats  = ConverterUtils.convertStringToFloatArray(str);

      Vector3 v3      = Vector3.zero;
      if (floats.Length == 3)
          v3    = new Vector3(floats[0], floats[1], floats[2]);
      
      return v3;
   }
}
