/*
 * Background tip colors for the three level groups, as hex strings keyed 0 to 2.
 */
using System.Collections.Generic ;

public class KnowledgeSelectorLevelTipBackground : KnowledgeSelectorLevelTip
{
	protected override void OnInitialColorSetup ( Dictionary<int , string> setup )
	{
		setup.Add ( 0 , "5f0500" ) ;
		setup.Add ( 1 , "304700" ) ;
		setup.Add ( 2 , "000a61" ) ;
	}
}
