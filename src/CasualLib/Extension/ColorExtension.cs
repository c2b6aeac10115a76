/*
 * ToHex gives six uppercase digits, with no alpha and no '#', and truncates each channel: r = 0.5
 * becomes 127, written 7F.
 */
using UnityEngine;

namespace CasualLib.Extension {
	public static class ColorExtension {
		public static Color Clone(this Color color) {
			return new Color(color.r, color.g, color.b, color.a);
		}
		public static string ToHex(this Color color) {
			return string.Format("{0}{1}{2}",
				((int) (color.r * 255)).ToString("X2"),
				((int) (color.g * 255)).ToString("X2"),
				((int) (color.b * 255)).ToString("X2")
			);
		}
	}
}
