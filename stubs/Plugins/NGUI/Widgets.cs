// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UISlicedSprite, UITexture, UIFont): they keep their state and draw nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public int depth;

	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	string mText = "";
	public UIFont font;
	public bool password;

	public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled }

	Type mType = Type.Simple;
	public string spriteName;
	public float fillAmount = 1f;

	public virtual Type type { get { return mType; } set { mType = value; } }
}

public class UISlicedSprite : UISprite
{
	public override Type type { get { return Type.Sliced; } }
}

public class UITexture : UIWidget
{
	Material mMat;

	// NGUI makes the widget's own material when it has none
	public Material material
	{
		get { if (mMat == null) mMat = new Material(Shader.Find("Unlit/Transparent Colored")); return mMat; }
		set { mMat = value; }
	}

	public Texture mainTexture { get { return material.mainTexture; } set { material.mainTexture = value; } }

	// NGUI 2 widgets take their pixel size from the transform's scale
	public void MakePixelPerfect()
	{
		if (mainTexture != null) transform.localScale = new Vector3(mainTexture.width, mainTexture.height, 1f);
	}
}

public class UIFont : MonoBehaviour
{
	public int verticalSpacing;
}

// Plays the sprite's frames named namePrefix* at framesPerSecond; the stand-in's atlas holds no frames, so it plays one frame.
public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public string namePrefix = "";
	public bool loop = true;
	float mDelta;
	bool mActive = true;

	public bool isPlaying { get { return mActive; } }

	void Update()
	{
		mDelta += Time.deltaTime;
		if (framesPerSecond > 0 && mDelta >= 1f / framesPerSecond && !loop) mActive = false;
	}
}
