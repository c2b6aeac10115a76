/*
 * SetSize gives the rectangle this width and height whatever its anchors, measured against its parent.
 */
using UnityEngine;

namespace CasualLib.Extension {
	public static class RectTransformExtension {
		public static void SetSize(this RectTransform transform, Vector2 size) {
			var parent = transform.parent as RectTransform;
			var parentSize = parent != null ? parent.rect.size : Vector2.zero;
			transform.sizeDelta = size - Vector2.Scale(transform.anchorMax - transform.anchorMin, parentSize);
		}
	}
}
