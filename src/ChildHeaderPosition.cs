/*
 * Takes a header from the pool by the child's sex and centers it under this object.
 */
using UnityEngine ;

using CasualLib ;

public class ChildHeaderPosition : MonoBehaviour
{
	void Start ()
	{
		ChildHeader header = ResourcePool.Generate<ChildHeader> ( PlayerPropertiy.ChildSex ) ;
		header.transform.SetParent ( transform , false ) ;
		header.transform.localPosition = Vector3.zero ;
	}
}
