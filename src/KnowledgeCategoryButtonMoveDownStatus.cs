/*
 * While enabled, moves the object down 1500 local units per second, independent of frame rate.
 */
using UnityEngine ;

public class KnowledgeCategoryButtonMoveDownStatus : KnowledgeCategoryButtonStatus<KnowledgeCategoryButtonMoveDownStatus>
{
	void Update ()
	{
		transform.localPosition += Vector3.up * ( - 1500 * Time.deltaTime ) ;
	}
}
