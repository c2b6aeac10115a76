/*
 * Tells horizontal direction by the sign of x; an x of exactly zero counts as neither left nor
 * right.
 */
using UnityEngine;

namespace CasualLib.Extension {
	public static class VectorExtension {
		public static bool IsRightTrend(this Vector2 v) {
			return v.x > 0.0f;
		}
		public static bool IsLeftTrend(this Vector2 v) {
			return v.x < 0.0f;
		}
	}
}
