/*
 * Base for message box content: ResourcePath returns the subclass default until it is set to a
 * non-empty path.
 */
using UnityEngine;

public abstract class UIMessageBoxContent : UIMessageShowable
{
	public string ResourcePath {
		get {
			if (string.IsNullOrEmpty(resourcePath)) {
				return defaultResourcePath;
			}
			return resourcePath;
		}
		set {
			resourcePath = value;
		}
	}
	string resourcePath;
	
	protected abstract string defaultResourcePath {
		get;
	}
}
