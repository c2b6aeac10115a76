/*
 * Concrete loader whose facade is a Java media inspector and whose result stays a raw
 * AndroidJavaObject.
 */
using UnityEngine;

public class AndroidHttpMediaLoader:AndroidHttpLoader<AndroidHttpMediaLoader, AndroidJavaObject> {
	protected override string ClassName() {
		return "com.QualeZa.UnityPlugin.HttpUtility.HttpMediaInspector";
	}
}
