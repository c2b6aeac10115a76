/*
 * Packs float arrays into Base64 text and back by copying their raw bytes, so vectors and colors
 * fit in a string preference.
 */
using UnityEngine;
using System;

public class ConverterUtils
{
    public static string convertFloatArrayToString(float[] floatArray)
    {
        // Uses four bytes per float, so three floats give 12 bytes and 16 Base64 characters.
        byte[] byteArray = new byte[floatArray.Length * 4];
        Buffer.BlockCopy(floatArray, 0, byteArray, 0, byteArray.Length);
        string str = Convert.ToBase64String(byteArray);
        
        return str;
    }
    
    public static float[] convertStringToFloatArray(string str)
    {
        byte[] byteArray = Convert.FromBase64String(str);
        float[] floatArray = new float[byteArray.Length / 4];  
        Buffer.BlockCopy(byteArray, 0, floatArray, 0, byteArray.Length);
        
        return floatArray;
    }
}
