/*
 * A steering wheel drawn on screen and turned by dragging on it with the mouse or the first touch.
 * Drag motion changes Angle, which is clamped to plus or minus maxAngle; when nothing drags, Angle
 * eases back to zero. OnGUI draws the texture rotated by Angle around the wheel's centre.
 */
using UnityEngine;

public class WheelControl : Control {

    public float maxAngle;
	public Texture wheelTexture;
    public bool show = true;
    public float wheelSize;

    public float BottomPadding;

	private float angle;

    public float Angle {
        get { return angle; }
        // Every write, including the += and -= in UpdateWheel, passes through this clamp.
        set { angle = Mathf.Clamp (value, -maxAngle, maxAngle); }
    }

    protected override void Start() {

		base.Start ();

        float x, y;
        float w = Screen.height * wheelSize;
        float h = Screen.height * wheelSize;
        // A square with a side of wheelSize times screen height, flush with the right edge and
        // BottomPadding times height above the bottom.
        x = Screen.width-w;
        y = Screen.height-h-Screen.height*BottomPadding;

        ControlRect = new Rect (x, y, w, h);
	}

	protected override void Update () {

        if (Time.timeScale > 0)
        {
            base.Update();

            Vector2 position = Vector2.zero;
            Vector2 delta = Vector2.zero;

            if (mouseState == MouseState.Stay)
            {
                position = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
                delta = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
                delta *= 5;
                UpdateWheel(position, delta);
            }
            else if (hasTouches)
            {
                Touch touch = GetTouch(0);

                position = new Vector2(touch.position.x, Screen.height - touch.position.y);
                delta = new Vector2(touch.deltaPosition.x, touch.deltaPosition.y);

                UpdateWheel(position, delta);

            }
            else
            {
                // Eases toward zero by a fraction of the angle each frame: at about 60 fps the
                // factor is near 0.05, so 30 degrees becomes about 28.5.
                Angle = Mathf.Lerp(Angle, 0, Time.smoothDeltaTime * 3);
            }
        }
	}


	private void UpdateWheel(Vector2 position, Vector2 delta) {

		// Turns the angle as if the drag moved the rim: horizontal motion counts one way on the
		// lower half and the other way on the upper half, and vertical motion flips sign between
		// the left and right halves.
		if (position.y > ControlRect.center.y)
			Angle -= delta.x;
		else
			Angle += delta.x;

		if (position.x < ControlRect.center.x)
			Angle += delta.y;
		else
			Angle -= delta.y;

	}

	void OnGUI() {

		// The matrix is restored after drawing so that only the wheel is rotated.
		Matrix4x4 matrixBackup = GUI.matrix;
		GUIUtility.RotateAroundPivot (Angle, ControlRect.center);

		GUI.DrawTexture (ControlRect, wheelTexture, ScaleMode.StretchToFill);

		GUI.matrix = matrixBackup;
	}

}
