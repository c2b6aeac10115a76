/*
 * SetSize gives the rectangle this width and height whatever its anchors: the size delta takes the
 * difference, so the pivot stays where it is.
 */
using UnityEngine;

namespace CasualLib.Extension {
	public static class RectTransformExtension {
		public static void SetSize(this RectTransform transform, Vector2 size) {
			var rect = transform.rect;
			transform.sizeDelta += new Vector2(size.x - rect.width, size.y - rect.height);
		}
	}
}
