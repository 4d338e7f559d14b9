using UnityEngine;

/// <summary>
/// JoystickControl is the analogue of the joystick - Unity.Input.GetAxis("Horizontal") and Unity.Input.GetAxis("Vertical")
/// </summary>

public class JoystickControl : Control
{
	
	public UnityEngine.Vector2 joyPosition;
	public Texture2D joyTexture; 											// Texture of the joystick
	public UnityEngine.Vector2 joyCenter;									// Position of the joystick (0-1)
	public float radius;													// Radius of the joystick (0-1)

	private UnityEngine.Vector2 jCenter;
	private float rad;

	// Use this for initialization
	protected override void Start () 
	{
		base.Start();
		
		float w = UnityEngine.Screen.width;
		float h = UnityEngine.Screen.height;
		// joyCenter.y is measured from the top, so it is flipped to bottom-up screen space to
		// match Touch.position.
		jCenter = new Vector2 (w * joyCenter.x, h - h * joyCenter.y);
		// Radius is a fraction of the shorter screen side; e.g. 1920x1080 with radius 0.1 gives
		// 108 px.
		rad = (h < w) ? h * radius : w * radius;
		// The rect is in top-down GUI space, so y is flipped back. The square is 2*rad wide.
		ControlRect = new UnityEngine.Rect(jCenter.x - rad, h - jCenter.y - rad, 2 * rad, 2 * rad);
	}

	// Update is called once per frame
	protected override void Update () 
	{
		base.Update ();

		// Input for emulator
		if (UnityEngine.Application.isEditor)
		{
			joyPosition = new UnityEngine.Vector2 (Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
		}
		// Input for touch
		else if (touchCount > 0)
		{
			UnityEngine.Touch t = GetTouch(0);
			
			// Both 0.01 factors cancel, leaving offset / rad; e.g. a touch 108 px right of centre
			// with rad 108 gives 1.
			float x = (t.position.x - jCenter.x) / (rad * 0.01f) * 0.01f;
			float y = (t.position.y - jCenter.y) / (rad * 0.01f) * 0.01f;
			
			// Touches beyond the radius still give a full-scale value, never more than 1.
			x = Mathf.Clamp(x, -1, 1);
			y = Mathf.Clamp(y, -1, 1);
			
			joyPosition = new Vector2(x, y);
		}
		else
		{
			joyPosition = Vector2.zero;
		}
	}
	
	void OnGUI()
	{
		UnityEngine.GUI.DrawTexture(ControlRect, joyTexture);
	}
	
}
