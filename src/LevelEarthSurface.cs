using CasualLib;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

/// <summary>
/// One level's surface on the rotating earth. AttachResource loads the buildings whose progress
/// window contains the level progress, then the knowledge category buttons along an arc, then runs
/// the setup's callbacks; an empty table skips straight to the next stage. Collect sorts the
/// surface by its rounded rotation: it recycles surfaces at 120 and 240 and records the other
/// angles in the collector. Surfaces that are not in focus recycle themselves when the level
/// selector status is disabled.
/// </summary>
public class LevelEarthSurface : ResourceDefine
{
	[SerializeField]
	private LevelEarthCategory category;

	public int Level;

	private int orientation
	{
		get
		{
			// Rounds the z rotation to a multiple of 60 and wraps it. For example, 118 gives 120,
			// and 359 gives 360 % 360 = 0.
			return Mathf.RoundToInt(transform.rotation.eulerAngles.z / 60f) * 60 % 360;
		}
	}

	public override string Id
	{
		get
		{
			return category.ToString();
		}
	}

	protected override void OnInitial()
	{
		// reset knowledge pivot
		var rectTransform = transform as RectTransform;
		// The pivot is set to y = (h - 1211) / h. For example, h = 1600 gives 389 / 1600 ≈ 0.243,
		// so the top edge sits 1211 units above the parent's origin for any height.
		float y = (rectTransform.rect.height - 1211f) / rectTransform.rect.height;
		rectTransform.pivot = new Vector2(.5f, y);
		transform.localPosition = Vector3.zero;
	}

	public bool IsFocus()
	{
		return Level == LevelEarthSetting.FocusLevel;
	}
	
	private void AttachBuildingAsync(LevelEarthSurfaceGeneratorSetup setup)
	{
		var buildingRecords = LevelEarthBuildingTable.Find(Level);
		if (buildingRecords == null) {
			AttachKnowledgeCategoryButtonAsync(setup);
			return;
		}
		var loaderManager = new LevelEarthBuildingLoaderManager();
		loaderManager.OnResourceLoaded += loader => {
			var building = loader.Asset;
			var record = loader.Tag;

			// The building takes the sibling index of the child named after its layer, which
			// places it at that layer's position in draw order. A child with that name must exist.
			int siblingIdx = transform.FindChild(record.Layer.ToString()).GetSiblingIndex();
			building.transform.SetParent(transform, false);
			building.transform.SetSiblingIndex(siblingIdx);
			// The placement is applied before switching to the normal status.
			building.Setup.FromTableRecord(record);
			building.Change<LevelEarthBuildingNormalStatus>();
		};
		loaderManager.OnFinishLoaded += () => {
			AttachKnowledgeCategoryButtonAsync(setup);
		};

		float progress = setup.LevelProgress;
		foreach (var record in buildingRecords) {
			// The window is half-open: with Begin 0.2 and End 0.5, the building appears for 0.2 ≤
			// progress < 0.5.
			if (progress < record.Begin || progress >= record.End) {
				continue;
			}

			var loader = new LevelEarthBuildingLoader(record.BuildingId, record);
			loaderManager.Prepare(loader);
		}
		loaderManager.Load();
	}

	private void AttachKnowledgeCategoryButtonAsync(LevelEarthSurfaceGeneratorSetup setup)
	{
		var categories = LevelKnowledgeCategoryTable.Find(Level);
		if (categories == null) {
			// With no categories for this level, the callbacks still run so callers are not left
			// waiting.
			foreach (var i in setup.OnFinishLoaded) {
				i.Invoke();
			}
			return;
		}

		int count = 0;
		var loaderManager = new KnowledgeCategoryButtonLoaderManager();
		loaderManager.OnResourceLoaded += loader => {
			var button = loader.Asset;
            button.Setup.Level = Level;
			button.transform.SetParent(transform, false);

			// Buttons are spaced by load order. With an offset of 8 and four categories, the first
			// button goes at -10 and the fourth at -40.
			button.ArcPosition(-5f * LevelEarthSetting.KnowledgeCategroyArcOffset / categories.Count * (count + 1));
			button.AttachResoure();
			count++;
		};
		loaderManager.OnFinishLoaded += () => {
			foreach (var i in setup.OnFinishLoaded) {
				i.Invoke();
			}
		};

		foreach (var category in categories) {
			var loader = new KnowledgeCategoryButtonLoader(category);
			loaderManager.Prepare(loader);
		}
		loaderManager.Load();
	}

	public void AttachResource(LevelEarthSurfaceGeneratorSetup setup)
	{
		AttachBuildingAsync(setup);
	}

	private void OnLevelSelectorStatusDisable()
	{
		// The focused surface is kept, and only the others are recycled and their assets released.
		if (!IsFocus()) {
			foreach (var i in GetComponentsInChildren<ResourceDefine>()) {
				i.Recycle();
			}
			Recycle();

			CoroutineManager.WaitForSeconds(1f, () => {
				Resources.UnloadUnusedAssets();
			});
		}
	}

	public void Collect(ref LevelEarthSurfaceCollector collector)
	{
		// Surfaces at 120 and 240 are recycled along with their children. Every other angle is
		// recorded, and 0 also sets the collector's focus level.
		if (orientation == 120) {
			foreach (var i in GetComponentsInChildren<ResourceDefine>()) {
				i.Recycle();
			}
			Recycle();
		} else if (orientation == 240) {
			foreach (var i in GetComponentsInChildren<ResourceDefine>()) {
				i.Recycle();
			}
			Recycle();
		} else {
			collector.Slots.Add(orientation);
			
			if (orientation == 0) {
				collector.FocusLevel = Level;
			}
		}
	}

	/// <summary>
	/// Building loader whose tag carries the table record that the load callback reads back to
	/// place the building.
	/// </summary>
	private class LevelEarthBuildingLoader : ResourceLoader<LevelEarthBuilding, LevelEarthBuildingTableRecord>
	{
		public LevelEarthBuildingLoader(string id, LevelEarthBuildingTableRecord tag) : base(id, tag)
		{
		}
	}

	private class LevelEarthBuildingLoaderManager : ResourceLoaderManager<LevelEarthBuildingLoader>
	{
	}

	private class KnowledgeCategoryButtonLoader : ResourceLoader<KnowledgeCategoryButton>
	{
		public KnowledgeCategoryButtonLoader(string id) : base(id)
		{
		}
	}

	private class KnowledgeCategoryButtonLoaderManager : ResourceLoaderManager<KnowledgeCategoryButtonLoader>
	{
	}
}
