/*
 * Shows the selector's sky sprite and blends it with other slots. Refresh shows the Focus sprite
 * with no material. SetSource adds a blend material holding a slot's texture, SetTarget picks the
 * sprite and SetProgress sets _P.
 */
using UnityEngine ;
using UnityEngine.UI ;

using CasualLib ;

public class LevelSelectorBackground : GameBehaviour
{
	Material blendMaterialCache ;
	
	LevelEarthBuildingSkyCollector collector ;
	
	Material blendMaterial
	{
		get
		{
			// Every read destroys the previous material and creates a new one, so only one
			// instance exists at a time, and OnDestroy frees the last.
			if ( blendMaterialCache != null )
			{
				GameObject.Destroy ( blendMaterialCache ) ;
			}
			
			blendMaterialCache = new Material ( Shader.Find ( "Custom/Custom - BlendShader" ) ) ;
			
			return blendMaterialCache ;
		}
	}
	
	Image image { get { return cache.Fetch<Image> ( "image" ) ; } }
	
	LevelEarthBuildingSkyProber prober { get { return cache.FetchSibling<LevelEarthBuildingSkyProber> ( "prober" ) ; } }
	
	void OnDestroy ()
	{
		if ( blendMaterialCache != null )
		{
			GameObject.Destroy ( blendMaterialCache ) ;
		}
	}
	
	/// <summary>
	/// Needs a prior Refresh, the only place where collector is set.
	/// </summary>
	public void SetSource ( LevelEarthBuildingSkySlot slot )
	{
		image.material = blendMaterial ;
		image.material.SetTexture ( "_BlendTex" , collector.GetTexture ( slot ) ) ;
	}
	
	public void SetTarget ( LevelEarthBuildingSkySlot slot )
	{
		image.overrideSprite = collector.GetSprite ( slot ) ;
	}
	
	public void SetTarget ( float trend )
	{
		// A positive trend selects Previous, zero selects Focus and a negative one selects Next; a
		// trend of -0.3 shows Next.
		if ( trend > 0 )
		{
			SetTarget ( LevelEarthBuildingSkySlot.Previous ) ;
		}
		else if ( trend == 0 )
		{
			SetTarget ( LevelEarthBuildingSkySlot.Focus ) ;
		}
		else
		{
			SetTarget ( LevelEarthBuildingSkySlot.Next ) ;
		}
	}
	
	public void SetProgress ( float progress )
	{
		image.material.SetFloat ( "_P" , progress ) ;
	}
	
	public void Refresh ()
	{
		image.material = null ;
		collector = prober.Probe () ;
		Sprite sprite = collector.GetSprite ( LevelEarthBuildingSkySlot.Focus ) ;
		if ( sprite == null )
		{
			collector.Log () ;
		}
		image.overrideSprite = sprite ;
	}
}
