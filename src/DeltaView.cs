using UnityEngine;

/// <summary>
/// DeltaView control is used for changing rotation using Delta of axis X and Y (where camera is script attached)
/// This control is about to be used with general camera
/// </summary>

public class DeltaView : Control
{
	public UnityEngine.Vector2 delta;
	public float sense;

	protected override void Start()
	{
		base.Start();

		// Covers the whole screen, so any tracked touch drives the delta.
		ControlRect = new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height);
	}

	protected override void Update ()
	{
		base.Update ();

		// Input for emulator
		if (UnityEngine.Application.isEditor)
		{
			// The editor reads mouse axes without sense. Y is negated as for touch, so moving up
			// gives a negative delta.
			delta = new Vector2 (UnityEngine.Input.GetAxis("Mouse X"), -UnityEngine.Input.GetAxis("Mouse Y"));
		}
		// Input for touch
		else if (touchCount > 0)
		{
			UnityEngine.Touch t = GetTouch(0);		
			// Sense scales only the touch delta, which is in pixels since the last frame.
			delta = new Vector2(t.deltaPosition.x * sense, -t.deltaPosition.y * sense);				// Delta change of touch position
		}
		else
		{
			delta = UnityEngine.Vector2.zero;				// Edit: clear the value when the touch finished.
		}
	}
}
