/*
 * Holds where a building sits on the earth surface: an angle around the surface centre, a height
 * from it, its own rotation, scale and colour, plus the level-progress window in which it appears.
 * Each setter that affects the look calls refresh, which reapplies the transform and pushes the
 * colour to the resource. FromTableRecord and ToTableRecord convert to and from a table record,
 * and the record's Id is kept stable across exports.
 */
using UnityEngine;
using CasualLib.Extension;
using CasualLib;
using System;

public class LevelEarthBuildingSetup : GameBehaviour
{
	public float OriginalAngle;

	[SerializeField, Range(0f, 1f)]
	private float beginProgress;

	/// <summary>
	/// End may exceed 1 because the surface skips a building when progress &gt;= End, so an End of
	/// 1.1 keeps it visible at progress 1.
	/// </summary>
	[SerializeField, Range(0f, 1.1f)]
	private float endProgress;

	private LevelEarthBuildingAction action;

	private float rotation;

	private float angle;

	private float height = 1254f;

	private LevelEarthBuildingLayer layer = LevelEarthBuildingLayer.Surface;

	private string guid = string.Empty;

	private float scale = 1f;

	private Color color = Color.white;

	protected LevelEarthBuildingResource resource
	{
		get
		{
			return cache.Fetch<LevelEarthBuildingResource>("resource");
		}
	}

	public string Id
	{
		get
		{
			return resource.Id;
		}
	}

	public float Angle
	{
		get
		{
			return angle;
		}
		set
		{
			angle = value;
			refresh();
		}
	}

	public float Height
	{
		get
		{
			return height;
		}
		set
		{
			height = value;
			refresh();
		}
	}

	public LevelEarthBuildingLayer Layer
	{
		get
		{
			return layer;
		}
		set
		{
			layer = value;
		}
	}

	public LevelEarthBuildingAction Action
	{
		get
		{
			return action;
		}
		set
		{
			action = value;
		}
	}

	public float Rotation
	{
		get
		{
			return rotation;
		}
		set
		{
			rotation = value;
			refresh();
		}
	}

	public float Scale
	{
		get
		{
			return scale;
		}
		set
		{
			scale = value;
			refresh();
		}
	}

	public Color Color
	{
		get
		{
			return color;
		}
		set
		{
			color = value;
			refresh();
		}
	}

	/// <summary>
	/// Rotates the up vector by angle and scales it by height, keeping the current z. For example,
	/// angle 90 and height 1254 give local position (-1254, 0, z). The world rotation combines that
	/// angle, the parent's rotation and the building's own rotation.
	/// </summary>
	private void refresh()
	{
		var quarernion = Quaternion.AngleAxis(angle, Vector3.forward);

		transform.localPosition = quarernion * Vector3.up * height + Vector3.forward * transform.localPosition.z;
		transform.rotation = quarernion * transform.parent.rotation * Quaternion.AngleAxis(rotation, Vector3.forward);
		transform.localScale = new Vector3(scale, scale, 1f);
		resource.Color = color;
	}

	/// <summary>
	/// Fields are assigned directly, skipping the setters, so refresh runs once at the end instead
	/// of once per property.
	/// </summary>
	public void FromTableRecord(LevelEarthBuildingTableRecord record)
	{
		scale = record.Scale;
		height = record.Height;
		angle = record.Angle;
		beginProgress = record.Begin;
		endProgress = record.End;
		layer = record.Layer;
		guid = record.Id;
		rotation = record.Rotate;
		action = record.Action;
		color = record.Color.ToColor();

		refresh();
	}

	public LevelEarthBuildingTableRecord ToTableRecord()
	{
		// A GUID is created on first export and then kept, so the exporter can match this building
		// to its stored record by Id.
		if (string.IsNullOrEmpty(guid)) {
			guid = Guid.NewGuid().ToString();
		}

		LevelEarthBuildingTableRecord record = new LevelEarthBuildingTableRecord() {
			Id = guid,
			BuildingId = Id,
			Angle = angle,
			Height = height,
			Begin = beginProgress,
			End = endProgress,
			Layer = layer,
			Rotate = rotation,
			Scale = scale,
			Action = action,
			Color = color.ToHex()
		};
		return record;
	}
}
