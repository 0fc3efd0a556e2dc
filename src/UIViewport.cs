/*
 * Each late update, fits this camera's viewport to the screen rectangle that two world markers
 * span as seen from a source camera, the main camera if none is set. The orthographic size is
 * scaled to that rectangle's fractional height.
 */
using UnityEngine;

[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class UIViewport: MonoBehaviour
{
	public Camera sourceCamera;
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
					Vector3 p0 = sourceCamera.WorldToScreenPoint(topLeft.position);
					Vector3 p1 = sourceCamera.WorldToScreenPoint(bottomRight.position);
	
					Rect rect = new Rect(
							p0.x / Screen.width,
							p1.y / Screen.height,
							(p1.x - p0.x) / Screen.width,
							(p0.y - p1.y) / Screen.height);
	
					float size = fullSize * rect.height;
	
					if (rect != mCam.rect) mCam.rect = rect;
					if (mCam.orthographicSize != size) mCam.orthographicSize = size;
			}
	}
}
