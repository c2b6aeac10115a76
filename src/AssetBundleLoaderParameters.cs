/*
 * Describes one bundle request: the URL, the version, CRC and MD5 filled in from the version list,
 * and the exception handler types handed to the web loader.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AssetBundleLoaderParameters {
	
	
	public string Url;
	public int Version;
	public uint Crc;
	public string Md5;
	public List<Type> ExceptionHandlers = new List<Type>();
	
	public string FileName
	{
		get
		{
			if (Url == null) return null;
			// Gives the key looked up in Version.xml. string.Replace removes every occurrence of
			// the host, not just a leading one.
			return Url.Replace(CDNServer.AssetBundleHost, string.Empty);
		}
	}
	
	public string RealUrl
	{
		get
		{
			if (Url == null) return null;
			return Url;
		}
	}
	
	public bool HasAnyExceptionHandlers
	{
		get {return !(ExceptionHandlers.Count == 0);}
	}
}
