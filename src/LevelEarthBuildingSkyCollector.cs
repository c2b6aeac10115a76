/*
 * Maps sky slots to building resources and reads images from them. The sprite and texture getters
 * cast a slot's resource to LevelEarthBuildingImageResource and return null when the slot is
 * empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelEarthBuildingSkyCollector
{
	public Dictionary<LevelEarthBuildingSkySlot, LevelEarthBuildingResource> Slots = new Dictionary<LevelEarthBuildingSkySlot, LevelEarthBuildingResource>();

	public Sprite GetSprite(LevelEarthBuildingSkySlot slot)
	{
		if (Slots.ContainsKey(slot)) {
			var resource = Slots[slot] as LevelEarthBuildingImageResource;
			return resource.GetSprite();
		} else {
			return null;
		}
	}

	public Texture GetTexture(LevelEarthBuildingSkySlot slot)
	{
		if (Slots.ContainsKey(slot)) {
			var resource = Slots[slot] as LevelEarthBuildingImageResource;
			return resource.GetTexture();
		} else {
			return null;
		}
	}

	/// <summary>
	/// Focus, Next and Previous are shortcuts for the three slots, and each is null when its slot
	/// was never filled.
	/// </summary>
	public Sprite Focus
	{
		get
		{
			return GetSprite(LevelEarthBuildingSkySlot.Focus);
		}
	}

	public Sprite Next
	{
		get
		{
			return GetSprite(LevelEarthBuildingSkySlot.Next);
		}
	}

	public Sprite Previous
	{
		get
		{
			return GetSprite(LevelEarthBuildingSkySlot.Previous);
		}
	}

	/// <summary>
	/// Writes each slot and its resource to the Unity log.
	/// </summary>
	public void Log()
	{
		foreach (var i in Slots) {
			Debug.Log(string.Format("({0}, {1})", i.Key, i.Value));
		}
	}
}
