/*
 * Shows or hides a UI group by setting alpha, interactivity and raycast blocking together. IsShow
 * tests for exactly full alpha, so a group partway through a fade reads as hidden.
 */
using UnityEngine;

namespace CasualLib.Extension {
	public static class CanvasGroupExtension {
		public static void Show(this CanvasGroup group) {
			group.alpha = 1.0f;
			group.interactable = true;
			group.blocksRaycasts = true;
		}
		public static void Hide(this CanvasGroup group) {
			group.alpha = 0.0f;
			group.interactable = false;
			group.blocksRaycasts = false;
		}
		public static bool IsShow(this CanvasGroup group) {
			return group.alpha == 1.0f;
		}
	}
}
