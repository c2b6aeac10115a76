/*
 * Base for UI forms whose Canvas, GraphicRaycaster and CanvasGroup Unity adds through
 * RequireComponent. OnAwake makes raycasts blocked by 2D objects and makes them ignore back-facing
 * graphics. Show and Hide pass through to the canvas group.
 */
using UnityEngine ;
using UnityEngine.UI ;

using CasualLib ;
using CasualLib.Extension ;

[RequireComponent ( typeof ( GraphicRaycaster ) )]
[RequireComponent ( typeof ( Canvas ) )]
[RequireComponent ( typeof ( CanvasGroup ) )]
public class GameForm : GameBehaviour
{
	protected Canvas canvas { get { return cache.Fetch<Canvas> ( "canvas" ) ; } }
	protected CanvasGroup group { get { return cache.Fetch<CanvasGroup> ( "group" ) ; } }
	
	GraphicRaycaster raycaster { get { return cache.Fetch<GraphicRaycaster> ( "raycaster" ) ; } }
	
	protected override void OnAwake ()
	{
		raycaster.blockingObjects = GraphicRaycaster.BlockingObjects.TwoD ;
		raycaster.ignoreReversedGraphics = true ;
	}
	
	public void Show ()
	{
		group.Show () ;
	}
	
	public void Hide ()
	{
		group.Hide () ;
	}
}
