/*
 * Turns the attached transform into an orbit camera around target: horizontal touch drag changes
 * yaw, vertical drag changes pitch within limits, and the position sits distance units behind
 * target along the resulting rotation.
 */
using UnityEngine;

/// <summary>
/// OrbitView can be attached to the camera to use it as orbit camera
/// </summary>

public class OrbitView : Control
{
	public float distance = 10.0f;
	public Transform target;
	public float xSpeed;
	public float ySpeed;
	public float yMinLimit;
	public float yMaxLimit;

	private Transform tform;
	private float x, y;

	protected override void Start () 
	{
		base.Start();

		ControlRect = new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height);

		tform = transform;
		
		// Yaw and pitch start from the current rotation, so the first frame does not jump.
		x = tform.eulerAngles.y;
		y = tform.eulerAngles.x;
 	}
	
	void LateUpdate () 
	{	
		if(target)
		{
			if (hasTouches)
			{
				UnityEngine.Touch touch = GetTouch(0);
				x += touch.deltaPosition.x * xSpeed * 0.02f;
				y -= touch.deltaPosition.y * ySpeed * 0.02f;
			}
			
            y = ClampAngle(y, yMinLimit, yMaxLimit);
            
            Quaternion rotation = Quaternion.Euler(y, x, 0);
            Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
    
            transform.rotation = rotation;
            transform.position = position;
        }
	}
	
	// clamp the angle between the two values
	private float ClampAngle (float angle, float min, float max) 
	{
    	// Wraps once into the -180 to 180 range before clamping, e.g. a pitch read as 350 becomes
    	// -10.
    	if (Mathf.Abs(angle) > 180)
    	{
        	angle -= 360 * Mathf.Sign(angle);
        }
   		
   		return Mathf.Clamp (angle, min, max);
	}
}
