// Stand-in for LWF (the Flash-animation player): movies keep their frame, play one frame per update up to the
// last and call their enterFrame handlers; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LWF
{
	public class Movie
	{
		public const int PlaceholderFrames = 120;
		/// <summary>
		/// Every movie has PlaceholderFrames frames, where LWF takes the count from the movie's
		/// animation data.
		/// </summary>
		public int currentFrame = 1, totalFrames = PlaceholderFrames;
		public float x, y;
		public string name;
		bool playing = true;
		Action<Movie> enterFrame;
		readonly SortedDictionary<int, Movie> children = new SortedDictionary<int, Movie>();

		public Movie AttachMovie(string linkageName, string attachName, int attachDepth = -1, bool reorder = false,
			Action<Movie> load = null, Action<Movie> postLoad = null, Action<Movie> unload = null,
			Action<Movie> enterFrame = null, Action<Movie> update = null, Action<Movie> render = null)
		{
			var m = new Movie { name = attachName, enterFrame = enterFrame };
			children[attachDepth < 0 ? children.Count + 10000 : attachDepth] = m;
			load?.Invoke(m);
			postLoad?.Invoke(m);
			return m;
		}
		public void DetachMovie(Movie movie) { foreach (var p in children) if (p.Value == movie) { children.Remove(p.Key); return; } }
		public void DetachMovie(int depth) => children.Remove(depth);
		public void Play() => playing = true;
		public void Stop() => playing = false;
		public void GotoAndStop(int frame) { currentFrame = Math.Clamp(frame, 1, totalFrames); playing = false; }
		public void GotoAndPlay(int frame) { currentFrame = Math.Clamp(frame, 1, totalFrames); playing = true; }

		internal void Exec()
		{
			if (playing && currentFrame < totalFrames) currentFrame++;
			foreach (var m in new List<Movie>(children.Values)) m.Exec();
			enterFrame?.Invoke(this);
		}
	}

	public class LWF
	{
		public readonly Movie rootMovie = new Movie();
		/// <summary>
		/// Only stored: LWF steps its movies by elapsed time at this rate, but these movies step
		/// one frame per Update.
		/// </summary>
		public int frameRate = 60;
		public void SetFrameRate(int rate) => frameRate = rate;
	}

	namespace Internal { static class Marker { } }
}

public class LWFObject : MonoBehaviour
{
	public LWF.LWF lwf;
	public string path;
	protected static Func<string, byte[]> dataLoader;

	// A loader reads the animation data (a bundle's TextAsset, say); null ones read Resources.
	public static void SetLoader(Func<string, byte[]> lwfDataLoader = null, Func<string, Texture2D> textureLoader = null, Action<object> lwfDataUnloader = null)
	{
		dataLoader = lwfDataLoader;
	}

	public bool Load(string path, string texturePrefix = "", string fontPrefix = "", float zOffset = 0, float zRate = 1,
		int renderQueueOffset = 0, Camera camera = null, bool autoUpdate = true,
		Action<LWF.LWF> lwfLoadCallback = null, Action<LWF.LWF> lwfDestroyCallback = null, Action<LWF.LWF> a = null,
		Action<LWF.LWF> b = null, Action<LWF.LWF> c = null, Action<LWF.LWF> d = null)
	{
		this.path = path;
		// The data read here is dropped, so the movies never see it.
		if (dataLoader != null) dataLoader(path);
		lwf = new LWF.LWF();
		lwfLoadCallback?.Invoke(lwf);
		return true;
	}

	public void Init() { }

	void Update() { lwf?.rootMovie.Exec(); }
}

// LWF.LWFObject and the global LWFObject are one component, as the game names it both ways.
namespace LWF
{
	public class LWFObject : global::LWFObject { }
}
