/*
 * Base for Android HTTP loads run by a Java facade: a subclass supplies the Java class name,
 * Create attaches a new component under the shared storage object, callers fill the setup, and
 * Load polls each frame until done, then raises OnLoadedFinish or OnExceptionHappen. Setup calls
 * belong before the first facade use, because the facade is built from the setup at that point.
 */
using UnityEngine;
using System;
using System.Collections;
using Object = UnityEngine.Object;

public abstract class AndroidHttpLoader<TDerived, TResult>:MonoBehaviour
	where TDerived:AndroidHttpLoader<TDerived, TResult>
{
	AndroidJavaObject setup = new AndroidJavaObject("com.QualeZa.UnityPlugin.HttpUtility.HttpLoaderSetup");

	AndroidJavaObject facadeCache;

	/// <summary>
	/// Built on first access from ClassName and setup, then reused.
	/// </summary>
	AndroidJavaObject facade {
		get{
			if( facadeCache == null ){
				facadeCache = new AndroidJavaObject(ClassName(), setup);
			}
			return facadeCache;
		}
	}

	public event Action<TResult> OnLoadedFinish;
	public event Action<Exception> OnExceptionHappen;
	
	protected abstract string ClassName();

	public static TDerived Create(){
		var hl = new GameObject(typeof(TDerived).Name);
		hl.transform.parent = AndroidHttpLoaderStorage.Instance.transform;
		var hc = hl.AddComponent<TDerived>();
		return hc;
	}

	public void Load(){
		StartCoroutine(LoadAsync());
	}

	bool isLoading = false;
	IEnumerator LoadAsync(){
		// A Load during a running load starts a coroutine that ends at once, so only one poll loop
		// runs.
		if( isLoading ) yield break;
		isLoading = true;

		while( ! IsDone()){
			yield return null;
		}

		TResult result = default(TResult);
		// An exception from Get or from an OnLoadedFinish handler is logged and passed to
		// OnExceptionHappen; isLoading is cleared after the try so a later Load can poll again.
		try {
			result = Get();
			if (OnLoadedFinish != null) {
				OnLoadedFinish (result);
			}
		} catch (Exception e) {
			Debug.LogException (e);
			if (OnExceptionHappen != null) {
				OnExceptionHappen (e);
			}
		}
		
		isLoading = false;
	}

	bool IsDone(){
		return facade.Call<bool> ("isDown");
	}

	TResult Get(){
		return facade.Call<TResult> ("get");
	}

	public float Progress(){
		return facade.Call<float> ("progress");
	}

	public bool IsResponsed(){
		return facade.Call<bool> ("isResponsed");
	}

	public void Cancel(){
		facade.Call("cancel");
	}

	public void BaseUrl(string url) {
		setup.Set<string> ("baseUrl", url);
	}

	public void SaveFileName(string file){
		setup.Set<string>("saveFileName", file);
	}

	public string SaveFileName() {
		return setup.Get<string> ("saveFileName");
	}

	public void AddPost(string key, string value) {
		setup.Call ("addPost", key, value);
	}

	public void AddGet(string key, string value) {
		setup.Call ("addGet", key, value);
	}

	public void AddFile(string key, string value) {
		setup.Call ("addFile", key, value);
	}

	public void FileResume(){
		setup.Call ("fileResume");
	}

	public void FileRewrite(){
		setup.Call("fileRewrite");
	}

	public string Url(){
		return setup.Call<string> ("url");
	}
}
