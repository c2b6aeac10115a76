// Stand-in for uniSWF (pumpkin.display): a movie clip keeps its frame and playing state; nothing is drawn.
using UnityEngine;

namespace pumpkin.display
{
	public class MovieClip
	{
		public int currentFrame;
		public bool isPlaying;
		public void gotoAndPlay(string label) { isPlaying = true; }
		public void gotoAndPlay(int frame) { currentFrame = frame; isPlaying = true; }
		public void stop() { isPlaying = false; }
	}
}

public class MovieClipBehaviour : MonoBehaviour
{
	public pumpkin.display.MovieClip movieClip = new pumpkin.display.MovieClip();
}
