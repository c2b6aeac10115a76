/*
 * Number tip with group colors keyed 0 to 2, shown only on the object whose name equals the
 * focused level's number.
 */
using System.Collections.Generic ;

public class KnowledgeSelectorLevelTipNumber : KnowledgeSelectorLevelTip
{
	protected override void OnInitialColorSetup ( Dictionary<int , string> setup )
	{
		setup.Add ( 0 , "cb7a28" ) ;
		setup.Add ( 1 , "5cb800" ) ;
		setup.Add ( 2 , "00b3de" ) ;
	}
	
	protected override bool IsNeedShow ()
	{
		return name == LevelEarthSetting.FocusLevel.ToString () ;
	}
}
