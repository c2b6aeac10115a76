/*
 * Saves a rotation's x, y, z and w as Base64 text through ConverterUtils and rebuilds it in the
 * same order. Decoded text holding any other number of floats yields the identity rotation.
 */
using UnityEngine;

public class QuaternionPlayerPrefsStrategyImpl : PlayerPrefsStrategyInterface
{
   public void writeToPlayerPrefs(string key, System.Object obj)
   {
      Quaternion q = (Quaternion) obj;

      float[] arr = {q.x, q.y, q.z, q.w};

      string str = ConverterUtils.convertFloatArrayToString(arr);

      PlayerPrefs.SetString(key, str);
   }
   
   public System.Object readFromPlayerPrefs(string key)
   {
      string str = PlayerPrefs.GetString(key);

      float[] floats = ConverterUtils.convertStringToFloatArray(str);
      
      Quaternion q = Quaternion.identity;
      if (floats.Length == 4)
         q = new Quaternion(floats[0], floats[1], floats[2], floats[3]);
      
      return q;
   }
}
