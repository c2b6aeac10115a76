/*
 * Version data for one bundle file; the defaults (version 1, empty MD5, CRC 0) apply to files not
 * in the list.
 */
using UnityEngine;

public class AssetBundleVersionInfo {
	
	public uint CRC;
	public int Version = 1;
	public string MD5 = string.Empty;
}
