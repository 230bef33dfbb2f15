using UnityEngine;

/// <summary>
/// Touch camera. Attach this script to an empty game object.
/// </summary>
public class TouchCamera2 : MonoBehaviour
{	
	public bool InvertMoveX = false;
	public bool InvertMoveY = false;
	
	public float MoveSensitivityX = 1.0f;
	public float MoveSensitivityY = 1.0f;
	
	// zoom speed
	public bool UpdateZoomSensitivity = true;
	public float  OrthoZoomSpeed = 0.5f;
	
	public float MinZoom = 1.0f;
	public float MaxZoom = 20.0f;
	
	public float minX = 10.0f;
	public float maxX = 10.0f;
	
	public float minY = 10.0f;
	public float maxY = 10.0f;
	
	public float minZ2 = 10.0f;
	public float maxZ2 = 60.0f;

	private Transform _transform;
	private Camera _camera;

	public bool isOrthographic;
	// Use this for initialization
	void Start()
	{
		_transform = transform;
		// The camera may sit on a child object, since this script goes on an empty parent.
		_camera = GetComponentInChildren<Camera>();

		if (isOrthographic) 
		{

			minX = 10.0f;
			maxX = 10.0f;

			minY = 10.0f;
			maxY = 10.0f;

			minZ2 = 10.0f;
			maxZ2 = 60.0f;


		}

	}
	
	// Update is called once per frame
	void Update()
	{
		// Touches over interface elements must not move the camera, so the frame is skipped.
		if (GameConstants.IsPointerOverGameObject)
		{
			return;
		}

		if(Input.touches == null || Input.touches.Length <= 0)
		{
			
			return;
		}

		
		Touch[] touches = Input.touches;
		// Only an exact two-finger touch zooms; one or three fingers do nothing.
		if (touches.Length == 2) 										// Zooming with 2 fingers
		{ 	
			var touch0 = touches[0];
			var touch1 = touches[1];
			
			// Find the position in the previous frame of each touch.
			var touchZeroPrevPos = touch0.position - touch0.deltaPosition;
			var touchOnePrevPos = touch1.position - touch1.deltaPosition;
			
			// Find the magnitude of the vector (the distance) between the touches in each frame.
			var prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			var touchDeltaMag = (touch0.position - touch1.position).magnitude;
			
			// Find the difference in the distances between each frame.
			var deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
			// Spreading the fingers makes the new distance larger, so the difference is negative
			// and the field of view, or an orthographic camera's size, shrinks, zooming in.
			// Clamp after every step so repeated pinches cannot push either past MinZoom or MaxZoom.
			if (isOrthographic)
			{
				_camera.orthographicSize += deltaMagnitudeDiff * OrthoZoomSpeed;
				_camera.orthographicSize = Mathf.Clamp(_camera.orthographicSize, MinZoom, MaxZoom);
			}
			else
			{
				_camera.fieldOfView += deltaMagnitudeDiff * OrthoZoomSpeed;
				_camera.fieldOfView = Mathf.Clamp(_camera.fieldOfView, MinZoom, MaxZoom); // limit minimal and maximum FOV			
			}
		} 
		else
		{
			
		}
			
	}
}
