/*
 * Lazily creates one persistent GameObject that parents every loader made by
 * AndroidHttpLoader.Create, keeping them across scene loads.
 */
using UnityEngine;

public class AndroidHttpLoaderStorage : MonoBehaviour {
	static AndroidHttpLoaderStorage instance = null;

	public static AndroidHttpLoaderStorage Instance{
		get{
			if(instance == null){
				var obj = new GameObject("#AndroidHttpLoaderStorage");
				instance = obj.AddComponent<AndroidHttpLoaderStorage>();
				DontDestroyOnLoad(obj);
			}
			return instance;
		}
	}
}
