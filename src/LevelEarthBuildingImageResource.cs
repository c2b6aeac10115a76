/*
 * Building resource drawn by an Image. Its Id is the sprite's name, its colour is the image
 * colour, and show and hide toggle the image's enabled flag. Each fade call moves alpha by one
 * frame's Time.deltaTime, clamped to 0..1, so a fade needs one call per frame.
 */
using CasualLib;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class LevelEarthBuildingImageResource : LevelEarthBuildingResource
{
	private Image image { get { return cache.Fetch<Image>("image"); } }

	public override string Id { get { return image.sprite.name; } }

	public override Color Color 
	{ 
		get 
		{ 
			return image.color;
		}

		set 
		{ 
			image.color = value;
		} 
	}

	protected override void OnShow()
	{
		image.enabled = true;
	}

	protected override void OnHide()
	{
		image.enabled = false;
	}

	protected override void OnFadeIn()
	{
		var color = image.color;
		// Example: at 60 fps each step is about 0.0167, so a fade from 0 to 1 takes about 60
		// calls, or one second.
		color.a = Mathf.Min(1, color.a + Time.deltaTime);
		
		image.color = color;
	}

	protected override void OnFadeOut()
	{
		var color = image.color;
		color.a = Mathf.Max(0, color.a - Time.deltaTime);
		
		image.color = color;
	}
 	
	public Sprite GetSprite()
	{
		return image.sprite;
	}

	public Texture GetTexture()
	{
		return image.sprite.texture;
	}

	public void Import(Sprite asset)
	{
		image.sprite = asset;
		image.preserveAspect = true;
		// Resizes the rect to the sprite's pixel size; preserveAspect keeps any later resize from
		// stretching the sprite.
		image.SetNativeSize();
	}
}
