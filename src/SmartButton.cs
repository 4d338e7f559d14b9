/*
 * Button whose buttonState comes from the left mouse button when it is down, held or released over
 * ControlRect, and otherwise from its assigned touches; ControlRect is never assigned in this
 * class.
 */
using UnityEngine;

public class SmartButton : Control
{
	public Texture2D buttonTexture;
	public enum ButtonState {Normal, Down, Stay, Up};
	public ButtonState buttonState;
	public bool enableMultiTouch;

	protected override void Update ()
	{
		base.Update();
		switch(mouseState)
		{
			case MouseState.Out:
				CheckTouches();
				break;
			case MouseState.Hover:
				CheckTouches();
				break;
			case MouseState.Down:
				buttonState = ButtonState.Down;
				break;
			case MouseState.Up:
				buttonState = ButtonState.Up;
				break;
			case MouseState.Stay:
				buttonState = ButtonState.Stay;
				break;
		}
	}
	
	void CheckTouches()
	{
		if(hasTouches)
		{
			if (enableMultiTouch)
			{
				// Each touch overwrites buttonState, so only the last touch in the list decides
				// the result.
				for (int i = 0; i < touches.Count; i++)
				{
					if(touches[i].phase == TouchPhase.Began)
					{
						buttonState = ButtonState.Down;
					}
					else
					{
						buttonState = ButtonState.Stay;
					}
				}

			}
			else
			{
				if(GetTouch(0).phase == TouchPhase.Began)
				{
					buttonState = ButtonState.Down;
				}
				else
				{
					buttonState = ButtonState.Stay;
				}
			}
		}
		else
		{
			// Up is reassigned on every frame without touches.
			buttonState = ButtonState.Up;
		}
	}
	
	void OnGUI()
	{
		UnityEngine.GUI.DrawTexture(ControlRect, buttonTexture, ScaleMode.ScaleToFit);
	}
}
