using UnityEngine;

/// <summary>
/// Touch control: one finger drags this object, and two fingers pinch-zoom Camera.main.
/// </summary>
public class MovingCube : MonoBehaviour
{


	public bool mousePressed;
	public Vector3 mouseStartPosition; 
	public Vector3 mouseEndPosition; 

	Vector3 _targetPosition;
	public float _movingSpeed;
	public float perspectiveZoomSpeed = 0.5f;        
	public float orthoZoomSpeed = 0.01f;

	Vector3 currentSwipe;

	// Use this for initialization
	void Start ()
	{
		_movingSpeed = 3f;
		_targetPosition = transform.localPosition;

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.touchCount == 1) {

	            if (Input.GetTouch(0).phase==TouchPhase.Moved)
	                 if(Camera.main.orthographicSize!=5)
		                {
				// The camera's y position is passed as the depth for ScreenToWorldPoint.
				mouseEndPosition = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, Camera.main.transform.position.y);
								mouseEndPosition = Camera.main.ScreenToWorldPoint (mouseEndPosition);
				print ("touch position===" + mouseEndPosition);
				// Keeps y inside the area the zoom leaves visible. At orthographic size 3, y is
				// limited to [-2, 2].
				mouseEndPosition.y = Mathf.Clamp (mouseEndPosition.y, -(5 - Camera.main.orthographicSize), 5 - Camera.main.orthographicSize);
				// The x limit scales with y, e.g. y = 2 allows x in [-3.2, 3.2].
				mouseEndPosition.x = Mathf.Clamp (mouseEndPosition.x, -1.6f * Mathf.Abs (mouseEndPosition.y), 1.6f * Mathf.Abs (mouseEndPosition.y));	
		                transform.localPosition = new Vector3 (mouseEndPosition.x, mouseEndPosition.y, 0);
		                
		                }
		}
		
		    // Spreading the fingers makes deltaMagnitudeDiff negative, which zooms in. With
		    // orthoZoomSpeed 0.01 divided by 200, a 200-pixel pinch changes the orthographic size
		    // by 0.01.
		    if (Input.touchCount == 2) {

		        // Store both touches.
		        Touch touchZero = Input.GetTouch(0);
		        Touch touchOne = Input.GetTouch(1);

		        // Find the position in the previous frame of each touch.
		        Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
		        Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

		        // Find the magnitude of the vector (the distance) between the touches in each frame.
		        float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
		        float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

		        // Find the difference in the distances between each frame.
		        float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

		        // If the camera is orthographic...
		        if (Camera.main.orthographic) {
		            // ... change the orthographic size based on the change in distance between the touches.
		            Camera.main.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed/200;

		            // Make sure the orthographic size never drops below zero.
		            Camera.main.orthographicSize = Mathf.Max(Camera.main.orthographicSize, 0.1f);
		        }
		        else {
		            // Otherwise change the field of view based on the change in distance between the touches.
		            Camera.main.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;

		            // Clamp the field of view to make sure it's between 0 and 180.
		            Camera.main.fieldOfView = Mathf.Clamp(Camera.main.fieldOfView, 0.1f, 179.9f);
		        }
		    }

		

	}


	

	/// <summary>
	/// Collisions are only logged here.
	/// </summary>
	void OnCollisionEnter(Collision coll)
	{
		print ("collision detact");
	}
	void OnMouseDrag()
	{
	}
}
