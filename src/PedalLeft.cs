/*
 * Pedal button anchored to the bottom-left, whose buttonState follows the left mouse button over
 * ControlRect or, when the mouse is not pressed there, its touches; the rect is rebuilt every
 * unpaused frame and zeroed while Time.timeScale is 0.
 */
using UnityEngine;

public class PedalLeft : Control
{
	public float ButtonSize;
	public float OffSet;
	public float BottomPadding;

	public Texture2D buttonTexture;
	public enum ButtonState {Normal, Down, Stay, Up};
	public ButtonState buttonState;
	public bool enableMultiTouch;
	public bool show = true;

	//Start Method
	protected override void Start()
	{
		base.Start();

		float x, y, width, height;

		// Sizes are fractions of screen height, e.g. 1080 tall with ButtonSize 0.2, OffSet and
		// BottomPadding 0.05 gives a 216 square at x 54, y 810.
		width = Screen.height * ButtonSize;
		height = Screen.height * ButtonSize;
		x = (Screen.height * OffSet);
		y = (Screen.height - height - (Screen.height * BottomPadding));
		
		ControlRect = new Rect(x, y, width, height);

	}

	protected override void Update ()
	{
		if (Time.timeScale != 0f)
		{
			base.Update();
			// Runs after base.Update, so this frame's mouse test still used last frame's rect.
			Start();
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
		else
		{
			ControlRect = new Rect(0, 0, 0, 0);
		}
	}
	
	void CheckTouches()
	{
		if(hasTouches)
		{
			if (enableMultiTouch)
			{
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
			buttonState = ButtonState.Up;

		}
	}
	
	void OnGUI()
	{
		UnityEngine.GUI.DrawTexture(ControlRect, buttonTexture, ScaleMode.ScaleToFit);
	}
}
