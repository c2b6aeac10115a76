/*
 * Builds level earth content for the knowledge selector's generate statuses and moves its machine
 * on when each load finishes. The move-away path generates the focused level's surface only if
 * slot 0 is absent, then builds the inside, refreshes the background and changes to move-away. The
 * preview paths recycle first and generate the surface with old or current progress. One frame
 * later they refresh the background and enter the matching preview status.
 */
using System ;

using UnityEngine ;

using CasualLib ;
using CasualLib.Extension ;

public class KnowledgeSelectorLevelEarthObserver : LevelEarthObserver
{
	void InsideGenerate ()
	{
		LevelEarthInsideGeneratorSetup setup = new LevelEarthInsideGeneratorSetup () ;
		setup.OnFinishLoaded.Add ( () =>
		{
			background.Refresh () ;
			
			machine.Change<KnowledgeSelectorFormMoveAwayStatus> () ;
		} ) ;
		insideGenerator.Generate ( setup ) ;
	}
	
	void OnKnowledgeSelectorFormMoveAwayGenerateStatusEnable ()
	{
		LevelEarthSurfaceCollector collector = prober.Probe () ;
		// The probed focus level is stored in LevelEarthSetting, so later statuses and the level
		// tips read the same value.
		LevelEarthSetting.FocusLevel = collector.FocusLevel ;
		if ( ! collector.Slots.Contains ( 0 ) )
		{
			LevelEarthSurfaceGeneratorSetup setup = new LevelEarthSurfaceGeneratorSetup () ;
			setup.Level = collector.FocusLevel ;
			setup.Orientation = 0 ;
			setup.LevelProgress = PlayerProgress.LevelProgress ( setup.Level ) ;
			setup.OnFinishLoaded.Add ( () =>
			{
				InsideGenerate () ;
			} ) ;
			surfaceGenerator.Generate ( setup ) ;
		}
		else
		{
			CoroutineManager.WaitForOneFrame ( () =>
			{
				InsideGenerate () ;
			} ) ;
		}
	}
	
	void OnBeforeKnowledgeSelectorFormPreviewOldGenerateStatusEnable ()
	{
		Recycle () ;
	}
	
	void OnKnowledgeSelectorFormPreviewOldGenerateStatusEnable ()
	{
		LevelEarthSurfaceGeneratorSetup setup = new LevelEarthSurfaceGeneratorSetup () ;
		setup.Level = LevelEarthSetting.FocusLevel ;
		setup.Orientation = 0 ;
		// This preview uses OldLevelProgress while the current preview uses LevelProgress;
		// otherwise the two setups match.
		setup.LevelProgress = PlayerProgress.OldLevelProgress ( setup.Level ) ;
		setup.OnFinishLoaded.Add ( () =>
		{
			CoroutineManager.WaitForOneFrame ( () =>
			{
				background.Refresh () ;
				
				machine.Change<KnowledgeSelectorFormPreviewOldStatus> () ;
			} ) ;
		} ) ;
		surfaceGenerator.Generate ( setup ) ;
	}
	
	void OnBeforeKnowledgeSelectorFormPreviewCurrentGenerateStatusEnable ()
	{
		Recycle () ;
	}
	
	void OnKnowledgeSelectorFormPreviewCurrentGenerateStatusEnable ()
	{
		LevelEarthSurfaceGeneratorSetup setup = new LevelEarthSurfaceGeneratorSetup () ;
		setup.Level = LevelEarthSetting.FocusLevel ;
		setup.Orientation = 0 ;
		setup.LevelProgress = PlayerProgress.LevelProgress ( setup.Level ) ;
		setup.OnFinishLoaded.Add ( () =>
		{
			CoroutineManager.WaitForOneFrame ( () =>
			{
				background.Refresh () ;
				
				machine.Change<KnowledgeSelectorFormPreviewCurrentStatus> () ;
			} ) ;
		} ) ;
		surfaceGenerator.Generate ( setup ) ;
	}
}
