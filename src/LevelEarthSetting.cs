using CasualLib;
using System.Collections.Generic;

/// <summary>
/// Singleton that holds the focus state shared by the earth screens: the focus level, knowledge
/// category, knowledge item and media button, plus a fixed level list and the arc spacing for
/// category buttons.
/// </summary>
public class LevelEarthSetting : Singleton<LevelEarthSetting>
{
	private EItemType focusMediaButton;

	private int focusLevel;

	private string focusKnowledgeCategroy = string.Empty;

	private string focusKnowledge = string.Empty;
	
	/// <summary>
	/// LevelDefine returns this list itself, so a caller that changes it changes it for every
	/// reader.
	/// </summary>
	private List<int> levelDefine = new List<int>(new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });

	public static float KnowledgeCategroyArcOffset
	{
		get
		{
			return instance.knowledgeCategroyArcOffset;
		}
	}
	
	/// <summary>
	/// The surface spreads its category buttons using this value: with 8 and four categories, each
	/// step is -5 × 8 / 4 = -10 degrees.
	/// </summary>
	private float knowledgeCategroyArcOffset = 8f;

	public static List<int> LevelDefine
	{
		get
		{
			return instance.levelDefine;
		}
	}
	
	public static EItemType FocusMediaButton
	{
		get
		{
			return instance.focusMediaButton;
		}
		set
		{
			instance.focusMediaButton = value;
		}
	}
	
	public static int FocusLevel
	{
		get
		{
			return instance.focusLevel;
		}
		set
		{
			instance.focusLevel = value;
		}
	}

	public static string FocusKnowledgeCategroy
	{
		get
		{
			return instance.focusKnowledgeCategroy;
		}
		set
		{
			instance.focusKnowledgeCategroy = value;
		}
	}

	public static string FocusKnowledge
	{
		get
		{
			return instance.focusKnowledge;
		}
		set
		{
			instance.focusKnowledge = value;
		}
	}
}
