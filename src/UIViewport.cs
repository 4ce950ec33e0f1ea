using UnityEngine;

/// <summary>
/// Attaching this script to a camera will make it sync its rectangle to be equivalent to that of the specified target.
/// This may be completely unnecessary, but can be quite powerful if you want picture-in-picture style effects.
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

	Camera mCam;

	void Start()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			// get exactly the main camera view rectangle
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen points to normalized viewport coordinates, with y measured from the bottom,
			// so br.y is the lower edge. On a 1000x500 screen, tl (100,400) and br (300,100) give
			// x 0.1, y 0.2, width 0.2, height 0.6.
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			// Scaling by the rect's share of screen height keeps content at the same world scale
			// as fullSize; fullSize 1 and height 0.6 give 0.6.
			float sizeFull = fullSize * rect.height;

			if (rect != mCam.rect)
			{
				mCam.rect = rect;
			}

			if (mCam.orthographicSize != sizeFull)
			{
				mCam.orthographicSize = sizeFull;
			}
		}
	}
}
