/*
 * Each frame, projects the two marker transforms through the source camera and turns their screen
 * positions into this camera's viewport rect. The orthographic size then scales with that rect.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to a camera allows you to specify that you want it to view only a portion of the screen.
/// Specify the source camera, a top-left rectangle, and a bottom-right rectangle. The script will then update
/// the camera's 'rect' parameter accordingly, given specified anchors and aspect ratio preservation.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	private Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 v0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 v1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Pixel positions become 0..1 screen fractions, with y taken from bottomRight because
			// screen y grows upward. For example, markers at y 600 and 200 on an 800-pixel screen
			// give a rect with y 0.25 and height 0.5.
			Rect rect = new Rect(
				v0.x / Screen.width,
				v1.y / Screen.height,
				(v1.x - v0.x) / Screen.width,
				(v0.y - v1.y) / Screen.height);

			// With fullSize 1, that half-height rect gives an orthographic size of 0.5.
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
