/*
 * Plays the bomb animation using data and textures cast from G5_loadassetbundle.mResources, so
 * that bundle must be loaded first; the movie is detached when it reaches its last frame.
 */
using UnityEngine;

// 沒選的答案木板炸掉: 炸彈動畫在 Combo_bomb bundle 裡
public class G5_Bombani : LWFObject {
	public G5_loadassetbundle G5_bundle;

	public void playbomb() {
		SetLoader((name) => ((TextAsset)G5_bundle.mResources[name]).bytes, (name) => (Texture2D)G5_bundle.mResources[name], null);
		Load("Combo_bomb", string.Empty, string.Empty, 0f, 1f, 0, null);
		lwf.rootMovie.AttachMovie("Combo_bomb", "Combo_bomb", -1, false, null, null, null, testbomb, null, null);
	}

	void testbomb(LWF.Movie movie) {
		if (movie.currentFrame == movie.totalFrames) {
			lwf.rootMovie.DetachMovie(movie);
		}
	}
}
