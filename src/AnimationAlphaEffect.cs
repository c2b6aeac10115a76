using UnityEngine;
using UnityEngine.UI;

// Fades one image of a building's animation with the building (called each frame while it fades), as
// LevelEarthBuildingImageResource fades its own image.
[RequireComponent(typeof(Image))]
public class AnimationAlphaEffect : MonoBehaviour
{
	private Image image { get { return GetComponent<Image>(); } }

	private void SetAlpha(float alpha)
	{
		var color = image.color;
		color.a = Mathf.Clamp01(alpha);
		image.color = color;
	}

	public void OnInitial()
	{
		SetAlpha(1f);
	}

	public void OnFadeOut()
	{
		SetAlpha(image.color.a - Time.deltaTime);
	}

	public void OnFadeIn()
	{
		SetAlpha(image.color.a + Time.deltaTime);
	}
}
