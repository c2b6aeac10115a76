/*
 * Builds level surfaces around the earth and moves the form machine on after each build. Portal
 * generate builds only the focus slot at 0 degrees, then enters the portal status. Normal generate
 * chains 0, then 60 for the level below, then 300 for the level above, then refreshes the
 * background and enters the normal status. Generate skips slots the collector already holds, and
 * in either case calls next one frame later. Several game and preview statuses recycle everything
 * built.
 */
using UnityEngine;
using CasualLib;

public class LevelSelectorLevelEarthObserver : LevelEarthObserver
{
	private void OnLevelSelectorFormPortalGenerateStatusEnable()
	{
		var collector = prober.Probe();

		Generate(0, collector, () =>
		{
			// The focus level comes from the probe taken before generation started.
			LevelEarthSetting.FocusLevel = collector.FocusLevel;

			background.Refresh();

			machine.Change<LevelSelectorFormPortalStatus>();
		});
	}

	private void OnLevelSelectorFormNormalGenerateStatusEnable()
	{
		var collector = prober.Probe();

		Generate(0, collector, () =>
		{
			LevelEarthSetting.FocusLevel = collector.FocusLevel;

			Generate(60, collector, () =>
			{
				Generate(300, collector, () =>
				{
					background.Refresh();

					machine.Change<LevelSelectorFormNormalStatus>();
				});
			});
		});
	}

	private void Generate(int direction, LevelEarthSurfaceCollector collector, System.Action next)
	{
		if (!collector.Slots.Contains(direction))
		{
			var setup = new LevelEarthSurfaceGeneratorSetup();

			// Any other direction leaves Level unset by this method.
			if (direction == 0)
			{
				setup.Level = collector.FocusLevel;
			}
			else if (direction == 60)
			{
				setup.Level = collector.FocusLevel - 1;
			}
			else if (direction == 300)
			{
				setup.Level = collector.FocusLevel + 1;
			}

			setup.Orientation = direction;

			// A level whose mission is unseen gets progress 1 instead of the player's stored
			// progress.
			if (IsNeedShowMissionUI(setup.Level))
			{
				setup.LevelProgress = 1;
			}
			else
			{
				setup.LevelProgress = PlayerProgress.LevelProgress(setup.Level);
			}

			setup.OnFinishLoaded.Add(() =>
			{
				CoroutineManager.WaitForOneFrame(()=>
				{
					next();
				});
			});

			surfaceGenerator.Generate(setup);
		}
		else
		{
			CoroutineManager.WaitForOneFrame(()=>
			{
				next();
			});
		}
	}

	private void OnRegisterStatusEnable()
	{
		Recycle();
	}

	private void OnBuyStatusEnable()
	{
		Recycle();
	}

	private void OnLobbyStatusEnable()
	{
		Recycle();
	}

	private void OnLevelSelectorFormPreviewStatusDisable()
	{
		Recycle();
	}

	public void OnGMLevelProgressSliderValueChanged(float v)
	{
	}

	private bool IsNeedShowMissionUI(int lv)
	{
		return !LevelEarthMission.IsSeen(lv);
	}
}
