/*
 * Holds a category button's level and its inspector colors. Its Id is the image sprite's name, and
 * lock state comes from PlayerProgress using that level and Id.
 */
using UnityEngine ;
using UnityEngine.UI ;

using CasualLib ;
using CasualLib.Extension ;

public class KnowledgeCategoryButtonSetup : GameBehaviour
{
	public int Level ;
	public Color LevelBackgroundColor = Color.white ;
	public Color LevelNumberColor = Color.white ;
	
	Image image
	{
		get { return cache.Fetch<Image> ( "image" ) ; }
	}
	
	public string Id
	{
		get { return image.sprite.name ; }
	}
	
	public bool IsKnowledgeCategoryLock ()
	{
		return PlayerProgress.IsKnowledgeCategoryLock ( Level , Id ) ;
	}
}
