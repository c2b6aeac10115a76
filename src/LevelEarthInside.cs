/*
 * Scrollable panel of knowledge buttons for one category. AttachKnowledgeButton loads one button
 * per knowledge id of the focus level and places each in zigzag order as it arrives. When all have
 * loaded, it sizes the content, scrolls to the focused button one frame later, then runs the
 * setup's callbacks. Recycling resets the scroll and collapses the content.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using CasualLib;
using CasualLib.Extension;
using System;

[RequireComponent(typeof(ScrollRect))]
public class LevelEarthInside : ResourceDefine
{
	[SerializeField]
	private LevelEarthCategory category;

	public override string Id
	{
		get
		{
			return category.ToString();
		}
	}
	
	private ScrollRect scrollRect
	{
		get
		{
			return cache.Fetch<ScrollRect>("scrollRect");
		}
	}
	
	private Scrollbar scrollBar
	{
		get
		{
			return cache.FetchChild<Scrollbar>("scrollBar");
		}
	}
	
	protected override void OnInitial()
	{
		// reset knowledge pivot
		var rectTransform = transform as RectTransform;
		// With the pivot at y = -416 / height (for example -0.5 for a height of 832) and local
		// position zero, the panel's bottom edge sits 416 units above the parent's origin whatever
		// its height.
		float y = -416f / rectTransform.rect.height;
		rectTransform.pivot = new Vector2(.5f, y);
		transform.localPosition = Vector3.zero;
	}
	
	protected override void OnRecycle()
	{
		scrollBar.value = 0;
		scrollRect.content.SetSize(Vector2.zero);
	}

	public void AttachKnowledgeButton(LevelEarthInsideGeneratorSetup setup)
	{
		var buttons = new List<KnowledgeButton>();
		var loaderManager = new KnowledgeButtonLoaderManager();
		loaderManager.OnResourceLoaded += loader => {
			// Unity's overloaded equality makes this true once the component is destroyed, so
			// loads that finish after recycling are dropped.
			if (this == null) {
				return;
			}
			
			var button = loader.Asset;
			button.transform.SetParent(scrollRect.content, false);
			button.ZigzagPosition(buttons.Count);
			buttons.Add(button);
		};
		loaderManager.OnFinishLoaded += () => {
			if (this == null) {
				return;
			}
			
			// Width is 220 per button plus three extra slots. For example, 5 buttons give 1760.
			scrollRect.content.SetSize(new Vector2(220 * (buttons.Count + 3),
				scrollRect.content.rect.height));
            CoroutineManager.WaitForOneFrame(()=>
            {
    			// Maps the focus index onto the 0–1 scrollbar range. For example, index 2 of 5
    			// buttons gives 2 / 4 = 0.5. A single button gives 0.
    			float focusToRightX = buttons.Count > 1 ? (float)FindFocusButtonIdx(buttons) / (buttons.Count - 1) : 0f;
			    scrollBar.value = focusToRightX;
            });

			foreach (var i in setup.OnFinishLoaded) {
				i.Invoke();
			}
		};
		
		var list = LevelKnowledgeTable.Find(LevelEarthSetting.FocusLevel);
		foreach (var id in list) {
			var loader = new KnowledgeButtonLoader(id);
			loaderManager.Prepare(loader);
		}
		loaderManager.Load();
	}

	/// <summary>
	/// Recycles every child resource and then the panel itself, and unloads assets left unused
	/// after a one-second delay.
	/// </summary>
	private void OnKnowledgeSelectorFormMoveInStatusDisable()
	{
		foreach (var i in GetComponentsInChildren<ResourceDefine>()) {
			i.Recycle();
		}

		Recycle();
		CoroutineManager.WaitForSeconds(1f, () => {
			Resources.UnloadUnusedAssets();
		});
	}
	
	/// <summary>
	/// With no specific knowledge set, returns the first button whose id contains the focus
	/// category. Otherwise it returns the exact match and clears FocusKnowledge, so that focus is
	/// used only once. Returns 0 when nothing matches.
	/// </summary>
	private int FindFocusButtonIdx(List<KnowledgeButton> buttons)
	{
		if (string.IsNullOrEmpty(LevelEarthSetting.FocusKnowledge)) {
			for (int i = 0; i < buttons.Count; i++) {
				if (buttons[i].Setup.Id.Contains(LevelEarthSetting.FocusKnowledgeCategroy)) {
					return i;
				}
			}
		} else {
			for (int i = 0; i < buttons.Count; i++) {
				if (buttons[i].Setup.Id == LevelEarthSetting.FocusKnowledge) {
					LevelEarthSetting.FocusKnowledge = string.Empty;
					return i;
				}
			}
		}

		return 0;
	}

	private class KnowledgeButtonLoader : ResourceLoader<KnowledgeButton>
	{
		public KnowledgeButtonLoader(string id) : base(id)
		{
		}
	}

	private class KnowledgeButtonLoaderManager : ResourceLoaderManager<KnowledgeButtonLoader>
	{
	}
}
