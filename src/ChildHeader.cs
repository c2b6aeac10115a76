using System ;

using UnityEngine ;
using UnityEngine.UI ;

using CasualLib ;

public class ChildHeader : ResourceDefine
{
	Sprite original ; 
	
	public override string Id
	{
		get { return gameObject.name ;}
	}
	
	Image image
	{
		get { return cache.Fetch<Image> ( "image" ) ; }
	}
	
	void Start ()
	{
		original = image.sprite ;
	}
	
	protected override void OnInitial ()
	{
		QueryChildPhoto () ;
	}
	
	protected override void OnRecycle ()
	{
		image.overrideSprite = original ;
	}
	
	void QueryChildPhoto ()
	{
		if ( PlayerPropertiy.ChildPhotoUrl.StartsWith ( "http://" ) )
		{
			WwwTextureBackgroindLoader loader = WebLoader<WwwTextureBackgroindLoader , Texture2D , AutoRetryBackgroundWebLoaderPoolProxy>.Create () ;
			loader.Setup.BaseUrl = PlayerPropertiy.ChildPhotoUrl ;
			loader.Setup.IsUsedMemoryCache = true ;
			loader.OnLoadedFinish += OnChildPhotoLoadedSuccess ;
			loader.Ready () ;
		}
	}
	
	void OnChildPhotoLoadedSuccess ( Texture2D texture )
	{
		// In Unity a destroyed component compares equal to null, so a download that finishes after
		// destruction is dropped.
		if ( this == null )
		{
			return ;
		}
		
		texture.wrapMode = TextureWrapMode.Clamp ;
		texture.Apply () ;
		image.overrideSprite = Sprite.Create ( texture , new Rect ( 0 , 0 , texture.width , texture.height ) , new Vector2 ( 0.5f , 0.5f ) ) ;
	}
}
