/*
 * On entering, plays the stamp sound if PlayerProgress reports it is needed for the focused level.
 */
using CasualLib ;
using CasualLib.Extension ;

public class KnowledgeSelectorFormNormalStatus : FormStatus<KnowledgeSelectorFormNormalStatus>
{
	protected override void OnEnableHandle ()
	{
		if ( PlayerProgress.IsNeedPlayStampSound ( LevelEarthSetting.FocusLevel ) )
		{
			MusicResource.PlayLevelEarthStampSound () ;
		}
	}
}
