/*
 * Sets the camera's orthographic size to 1.3 when width divided by height lies strictly between
 * 0.68 and 1.5. For example, 1024x768 gives 1.33, so 1.3 applies, while 1920x1080 gives 1.78 and
 * keeps its size.
 */
using UnityEngine;

public class UIFitCamera : MonoBehaviour 
{	
	void Start () 
	{
		float screenH = Screen.height;
		float screenW = Screen.width;
		
		if ( (screenW / screenH) <= 1.0f) 
		{			//直
			if( (screenW / screenH) > 0.68F )
			{
				GetComponent<Camera>().orthographicSize = 1.3f;
			}
		}else 
		{			//橫
			if( (screenW / screenH) < 1.5F )
			{
				GetComponent<Camera>().orthographicSize = 1.3f;
			}
		}
	}
	
}
