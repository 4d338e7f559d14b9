/*
 * An on-screen toggle button whose picture switches between two textures each time it is held.
 * Control supplies the mouse state and the touches. While the game is not paused (time scale above
 * zero), Update turns them into a ButtonState each frame, then counts held and released frames to
 * decide when moveUp flips. OnGUI draws whichever texture moveUp selects.
 */
using UnityEngine;

public class Transmission : Control {

    public enum ButtonState
    {
        Normal,
        Down,
        Stay,
        Up
    }

	public Texture2D buttonTexture1, buttonTexture2;
	public bool enableMultiTouch;
    public bool show = true;
    public bool moveUp;
    public float ButtonSize;
    public float OffSet;
    public float BottomPadding;

	public ButtonState buttonState;
    private int releasedFrames;
    private bool HovOff;

    protected override void Start() {

		base.Start ();

		float x, y;
		// Sizes scale with screen height: at 1920x1080, ButtonSize 0.2, OffSet 0.1 and
		// BottomPadding 0.05 give a 216x324 rect at x 1596, y 702.
		float w = Screen.height * ButtonSize;
        float h = Screen.height * ButtonSize * 1.5f;
		x = Screen.width - Screen.height*OffSet - w;
		y = Screen.height-h-Screen.height*BottomPadding;

		ControlRect = new Rect (x, y, w, h);
        moveUp = true;
        releasedFrames = 0;
	}

	protected override void Update () {
		if (Time.timeScale > 0) 
        {
            base.Update();

            switch (mouseState)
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

            // releasedFrames counts frames while the button is not held; a hold flips moveUp only
            // after more than 5 such frames, so one long press toggles once rather than every frame.
            if (buttonState == ButtonState.Stay)
            {
                // After a toggle the count restarts at 0, so a new hold that begins within 5
                // released frames does not flip again.
                if (releasedFrames > 5)
                {
                    releasedFrames = 0;
                    moveUp = !moveUp;
                }
            } else {
                releasedFrames ++;
            }
        }
	}

	private void CheckTouches() {
	
		// With multi-touch, the last touch in the list decides between Down and Stay; otherwise
		// only the first touch counts. No touch gives Up, which stays set while the button is
		// idle.
		if (hasTouches) {

			if (enableMultiTouch) {

				for (int i = 0; i < touches.Count; i++) {
					
					if (touches[i].phase == TouchPhase.Began)
						buttonState = ButtonState.Down;
					else
						buttonState = ButtonState.Stay;

				}

			} else {

				if (GetTouch(0).phase == TouchPhase.Began)
					buttonState = ButtonState.Down;
				else
					buttonState = ButtonState.Stay;

			}

		} else {

			buttonState = ButtonState.Up;

		}

	}

    void OnGUI()
    {
        if (moveUp)
        {
            GUI.DrawTexture(ControlRect, buttonTexture1, ScaleMode.ScaleToFit);
        }
        else
        {
            GUI.DrawTexture(ControlRect, buttonTexture2, ScaleMode.ScaleToFit);
        }
    }

}
