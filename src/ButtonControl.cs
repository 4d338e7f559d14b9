using UnityEngine;

/// <summary>
/// ButtonControl detects if the button has just been pressed
/// </summary>

public class ButtonControl : Control
{
	public Texture2D buttonTexture;
	public bool isPressed;

	protected override void Start()
	{
		base.Start();
		// Fixed 200x200 rect at the top-left in GUI space.
		ControlRect = new UnityEngine.Rect(0, 0, 200, 200);
	}

	protected override void Update()
	{
		base.Update();

		if (hasTouches)
		{
			// True only on the frame a touch begins. With no touches, isPressed keeps its last
			// value.
			if (GetTouch(0).phase == TouchPhase.Began)
			{
				isPressed = true;
			}
			else
			{
				isPressed = false;
			}
		}
	}

	void OnGUI()
	{
		UnityEngine.GUI.DrawTexture(ControlRect, buttonTexture, ScaleMode.ScaleToFit);
	}
}
