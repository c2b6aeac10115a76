/*
 * Sliced sprite variant whose type always reports Tiled, also active in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	public override Type type { get { return Type.Tiled; } }
}
