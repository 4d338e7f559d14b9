/*
 * Mirror of the left pedal anchored to the bottom-right corner, with the same per-frame rect
 * rebuild, pause collapse and mouse-then-touch state rules.
 */
using UnityEngine;

public class PedalRight : Control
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
		
		width = Screen.height * ButtonSize;
		height = Screen.height * ButtonSize;
		// Right-aligned, e.g. 1920x1080 with ButtonSize 0.2 and OffSet 0.05 gives width 216 and x
		// 1920 - 54 - 216 = 1650.
		x = (Screen.width - (Screen.height * OffSet) - width);
		y = (Screen.height - height - (Screen.height * BottomPadding));
		
		ControlRect = new Rect(x, y, width, height);
	}
	
	protected override void Update ()
	{
		if (Time.timeScale != 0f)
		{
			// Runs before base.Update, so the mouse test uses the rect just computed.
			Start();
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
		else
		{
			// While paused nothing else runs, so mouseState and buttonState keep their last
			// values, and the zero-size rect draws nothing.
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
			// With no touches the state settles on Up, so Normal is never assigned here.
			buttonState = ButtonState.Up;
		}
	}
	
	void OnGUI()
	{
		UnityEngine.GUI.DrawTexture(ControlRect, buttonTexture, ScaleMode.ScaleToFit);
	}
}
