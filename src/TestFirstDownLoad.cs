using UnityEngine;

// Times a bundle's download: one still running after a few seconds is a first download (nothing cached
// yet), so the loading bar shows its first-time label.
public class TestFirstDownLoad : MonoBehaviour {
	const float FirstDownloadSeconds = 3f;
	float mStart = -1f;

	public void startCounting() {
		mStart = Time.realtimeSinceStartup;
	}

	void Update() {
		if (mStart < 0f || Time.realtimeSinceStartup - mStart < FirstDownloadSeconds) return;
		mStart = -1f;
		var progress = GetComponent<AssetBundleProgress>();
		var bar = FindObjectOfType<GameLoadbar>();
		if (progress != null && progress.Value < 1f && bar != null) bar.ControlFirstTimeLabel(true);
	}
}
