/*
 * Shifts the direct children of this object so that the combined bounds of all widgets beneath it
 * centre on this object's own position along the chosen axes. It runs once at Start, every frame
 * when everyFrame is set, or once each time repositionNow is ticked.
 */
using UnityEngine;

public class UICenterChildren : MonoBehaviour
{
	public Direction direction = UICenterChildren.Direction.Both;
	public bool everyFrame;
	public bool repositionNow;
	
	void Start ()
	{
		this.Recenter();
	}

	void Update ()
	{
		if (this.everyFrame) this.Recenter();
		if (this.repositionNow)
		{
			this.repositionNow = false;
			this.Recenter();
		}
	}

	void Recenter ()
	{
		if (this.direction != Direction.None)
		{
			var bounds = NGUIMath.CalculateAbsoluteWidgetBounds(this.transform);
			var center = bounds.center;

			if (this.direction == Direction.Horizontal || this.direction == Direction.Both)
			{
				// World-space gap between this object and the bounds centre. For example, position
				// x 0 and centre x 0.3 give -0.3, which moves every child left.
				var offset = this.transform.position.x - center.x;
				foreach (Transform child in this.transform)
				{
					child.Translate (offset, 0f, 0f);
				}
			}
			
			if (this.direction == Direction.Vertical || this.direction == Direction.Both)
			{
				var offset = this.transform.position.y - center.y;
				foreach (Transform child in this.transform)
				{
					child.Translate (0f, offset, 0f);
				}
			}
		}
	}

	public enum Direction
	{
		None,
		Horizontal,
		Vertical,
		Both
	}
}
