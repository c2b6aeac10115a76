using UnityEngine;

// Fades one sprite of a building's animation with the building (called each frame while it fades).
[RequireComponent(typeof(SpriteRenderer))]
public class AnimationAlphaEffect : MonoBehaviour
{
	private SpriteRenderer spriteRenderer { get { return GetComponent<SpriteRenderer>(); } }

	private void SetAlpha(float alpha)
	{
		var color = spriteRenderer.color;
		color.a = Mathf.Clamp01(alpha);
		spriteRenderer.color = color;
	}

	public void OnInitial()
	{
		SetAlpha(1f);
	}

	public void OnFadeOut()
	{
		SetAlpha(spriteRenderer.color.a - Time.deltaTime);
	}

	public void OnFadeIn()
	{
		SetAlpha(spriteRenderer.color.a + Time.deltaTime);
	}
}
