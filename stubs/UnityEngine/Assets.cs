// Part of the stand-in for the Unity engine: assets (text, textures, sprites, sounds, materials).
using System;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset() : this(new byte[0]) { }
		internal TextAsset(byte[] data) { this.data = data; }
		public byte[] bytes => data;
		public string text => Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
		public override string ToString() => text;
	}

	public enum TextureFormat { RGBA32 = 4, ARGB32 = 5 }
	public enum FilterMode { Point, Bilinear }
	public enum TextureWrapMode { Repeat, Clamp }

	public class Texture : Object
	{
		public virtual int width { get; set; } = 2;
		public virtual int height { get; set; } = 2;
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public TextureWrapMode wrapMode { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D() : this(2, 2) { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		/// <summary>
		/// The format and mipmap arguments are ignored, and no pixels are kept.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
		// reads the size from a PNG or JPEG header; false for anything else
		public bool LoadImage(byte[] data)
		{
			// No pixels are decoded, unlike Unity's LoadImage, which replaces the texture's
			// contents.
			if (data == null || data.Length < 24) return false;
			if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = Int(data, 16, 4); height = Int(data, 20, 4);
			}
			else if (data[0] == 0xFF && data[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < data.Length && data[i] == 0xFF)
				{
					int marker = data[i + 1], len = Int(data, i + 2, 2);
					if (marker >= 0xC0 && marker <= 0xC3) { height = Int(data, i + 5, 2); width = Int(data, i + 7, 2); break; }
					i += 2 + len;
				}
			}
			else return false;
			return true;
		}
		static int Int(byte[] d, int at, int n) { int v = 0; for (int k = 0; k < n; k++) v = v << 8 | d[at + k]; return v; }
		public void Apply(bool updateMipmaps = true) { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100) =>
			new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture ? texture.name : "" };
	}

	public class Shader : Object
	{
		/// <summary>
		/// A new shader comes back for any name, whereas Unity returns null when no shader has that
		/// name.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; }
		internal Material() { }
		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		readonly System.Collections.Generic.Dictionary<string, Texture> textures = new System.Collections.Generic.Dictionary<string, Texture>();
		public void SetTexture(string name, Texture t) { if (name == "_MainTex") mainTexture = t; else textures[name] = t; }
		public Texture GetTexture(string name) => name == "_MainTex" ? mainTexture : textures.TryGetValue(name, out var t) ? t : null;
		readonly System.Collections.Generic.Dictionary<string, float> floats = new System.Collections.Generic.Dictionary<string, float>();
		public void SetTexture(int nameID, Texture t) => SetTexture(nameID == 0 ? "_MainTex" : nameID.ToString(), t);
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out var f) ? f : 0;
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}
}
