/*
 * Building resource backed by an animated prefab that is loaded asynchronously from Resources,
 * using the path AnimationTable gives for its Id. The instance is parented under this object and
 * played once ready. Colour is fixed at white. Initial and both fades are forwarded to every
 * AnimationAlphaEffect beneath it, inactive ones included. Show and hide switch scale between one
 * and zero, and the object destroys itself on level load.
 */
using CasualLib;
using System.Collections;
using UnityEngine;

[ExecuteInEditMode]
public class LevelEarthBuildingAnimationResource : LevelEarthBuildingResource
{
	public LevelEarthBuildingAnimationPlayer player {get{return cache.Fetch<LevelEarthBuildingAnimationPlayer>("player");}}
	
	/// <summary>
	/// Example: an object named "Tower(Clone)" gives the Id "Tower".
	/// </summary>
	public override string Id { get { return gameObject.name.Replace("(Clone)", string.Empty); } }

	public override Color Color 
	{ 
		get 
		{ 
			return Color.white;
		}

		set 
		{
		} 
	}

	protected override void OnAwake()
	{
		StartCoroutine(LoadAsync());	
	}
	
	IEnumerator LoadAsync()
	{
		var request = Resources.LoadAsync(AnimationTable.Find(Id));
		yield return request;
		
		var go = GameObject.Instantiate(request.asset) as GameObject;
		go.transform.SetParent(transform, false);
		player.Play();
	}

	protected override void OnInitial()
	{
		// This is a relative move: each Initial call shifts it another 200 units along negative
		// local z.
		transform.Translate(0, 0, -200);

		var effects = GetComponentsInChildren<AnimationAlphaEffect>(true);

		foreach(var effect in effects)
		{
			effect.OnInitial();
		}
	}

	protected override void OnRecycle()
	{

	}

	protected override void OnFadeOut()
	{
		var effects = GetComponentsInChildren<AnimationAlphaEffect>(true);
		
		foreach(var effect in effects)
		{
			effect.OnFadeOut();
		}
	}

	protected override void OnFadeIn()
	{
		var effects = GetComponentsInChildren<AnimationAlphaEffect>(true);
		
		foreach(var effect in effects)
		{
			effect.OnFadeIn();
		}
	}

	protected override void OnShow()
	{
		transform.localScale = Vector3.one;
	}

	protected override void OnHide()
	{
		transform.localScale = Vector3.zero;
	}

	void OnLevelWasLoaded()
	{
		Destroy(gameObject);
	}
}
