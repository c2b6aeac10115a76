/*
 * Points its AssetBundleResource at a test.unity3d file in the folder above Application.dataPath
 * and asks for entry "0" as a Texture2D; LoadResource starts the load.
 */
using CasualLib;
using UnityEngine;

[RequireComponent(typeof(AssetBundleResource))]
public class Games : MonoBehaviour {
    private AssetBundleResource mResource;

    void Awake()
    {
        mResource = GetComponent<AssetBundleResource>();
    }
	// Use this for initialization
	void Start () {
        mResource.LoaderParamters.Url = "file:///" + Application.dataPath + "/../test.unity3d";
        mResource.Requires.Add("0", typeof(Texture2D));
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void LoadResource()
    {
        mResource.Load();
    }
}
