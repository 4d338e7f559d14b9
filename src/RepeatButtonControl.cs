using UnityEngine;

/// <summary>
/// RepeatButtonControl detects if the button is pressed and loops GUI until is finished
/// </summary>

public class RepeatButtonControl : Control
{
	
	public Texture2D buttonTexture;
	public bool isPressed;

	protected override void Update()
	{
		base.Update();
	
		// Stays true every frame that at least one tracked finger is present.
		isPressed = hasTouches;
	}

	void OnGUI()
	{
		UnityEngine.GUI.DrawTexture(ControlRect, buttonTexture, ScaleMode.ScaleToFit);
	}
}
