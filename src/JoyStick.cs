/*
 * Virtual joystick knob that follows a touch on mobile or the left mouse button elsewhere. It
 * stays within radius of its starting position and snaps back on release. A press fixes a drag
 * plane that faces the camera and passes through the knob, and each drag projects the pointer onto
 * that plane. GetPosition reports the offset scaled to at most 1 in length.
 */
using UnityEngine;

public class JoyStick : MonoBehaviour
{
	public float radius = 3;
	private Vector3 oldPosition;
	
	/// <summary>
	/// -1 means no finger is tracked. Only the touch that began on the knob moves or releases it.
	/// </summary>
	private float fingerId = -1;
	
	public GameObject cameraObject;
	private Camera _camera;
	
	public bool joystickEnabled = true;
	
    float dist;
    Vector3 v3Offset;
    Plane plane;
    float distanceOffset;
	
	Ray ray;
	RaycastHit hit;
	
	void Start()
	{
		oldPosition = transform.position;
		_camera = cameraObject.GetComponent<Camera>();
	}
	
	void Update()
	{
		if(joystickEnabled)
		{
			
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				
				for(int i=0; i<Input.touchCount; i++)
				{
					ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
					if(Input.GetTouch(i).phase == TouchPhase.Began && Physics.Raycast(ray, out hit) && hit.collider != null && hit.collider.transform == transform)
					{
						fingerId = Input.GetTouch(i).fingerId;
						OnMouseDownEvent(Input.GetTouch(i).position);
					}
				
					if (Input.GetTouch(i).phase == TouchPhase.Moved)
					{
						if(Input.GetTouch(i).fingerId == fingerId)
						{
							OnMouseDragEvent(Input.GetTouch(i).position);
						}
					}
				
					if (Input.GetTouch(i).phase == TouchPhase.Ended)
					{
						if(Input.GetTouch(i).fingerId == fingerId)
						{
							OnMouseUpEvent(Input.GetTouch(i).position);
							fingerId = -1;
						}
					}
				}
			}
			else
			{
				ray = _camera.ScreenPointToRay(Input.mousePosition);
				if(Input.GetMouseButtonDown(0))
				{
					// Unlike touch, the mouse path starts a drag on any left click without
					// checking what the ray hits.
					OnMouseDownEvent(new Vector2(Input.mousePosition.x , Input.mousePosition.y));
				}
			   
				if (Input.GetMouseButton(0))
				{
					OnMouseDragEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}
				
				if(Input.GetMouseButtonUp(0))
				{
					OnMouseUpEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}
				
				
			}  
		}
	}
	
	public Vector3 GetPosition()
	{
		// Example: radius 3 with the knob 1.5 units right of its start gives (0.5, 0, 0).
		return (transform.position - oldPosition) / radius;
	}
	
	void OnMouseDownEvent(Vector2 touch)
    {
        plane.SetNormalAndPosition(_camera.transform.forward, transform.position);
        Ray Ray = _camera.ScreenPointToRay(touch);
 
        float distance;
        plane.Raycast(Ray, out distance);
        // Keeps the gap between the knob and the grab point, so the knob does not jump to the
        // pointer.
        v3Offset = transform.position - Ray.GetPoint(distance);
    }
	
	
    void OnMouseDragEvent(Vector2 touch)
    {
        Ray Ray = _camera.ScreenPointToRay(touch);
		
        float rayDistance;
        plane.Raycast(Ray, out rayDistance);
        Vector3 position = Ray.GetPoint(rayDistance);
        Vector3 newPostion = position + v3Offset;
		
		Vector3 direction = newPostion - oldPosition;
		transform.position =  oldPosition +  Vector3.ClampMagnitude(direction , radius);
		
    }
	
    void OnMouseUpEvent(Vector2 touch)
    {
		transform.position = oldPosition;
		
    }
	
}
