/*
 * Reads the first six characters as RRGGBB hex without a '#', and the result is always fully
 * opaque. "FF8000" gives 255, 128, 0, and a string shorter than six characters throws.
 */
using System.Globalization;
using UnityEngine;

namespace CasualLib.Extension {
	public static class StringExtension {
		public static Color ToColor(this string hex) {
			byte r = byte.Parse(hex.Substring(0,2), NumberStyles.HexNumber);
			byte g = byte.Parse(hex.Substring(2,2), NumberStyles.HexNumber);
			byte b = byte.Parse(hex.Substring(4,2), NumberStyles.HexNumber);
			return new Color32(r, g, b, 255);
		}
	}
}
