/*
 * Keeps a camera's viewport rectangle and orthographic size matched, every frame after updates, to
 * the screen area between two world markers as seen by the source camera.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to a camera and specifying the source will make the camera
/// always match the source's viewport parameters exactly.
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera	sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 min = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 max = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so bottomRight's y is the lower edge: markers at y 600 and
			// 200 on an 800-pixel screen give y 0.25, height 0.5.
			Rect rect = new Rect(min.x / Screen.width, max.y / Screen.height,
				(max.x - min.x) / Screen.width, (min.y - max.y) / Screen.height);
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
