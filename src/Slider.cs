using UnityEngine;

/// <summary>
/// Slider control works as a value change between min and max (i.e. changes value of mass on objects).
/// </summary>

public class Slider : Control
{
	public float value;
	public float minValue;
	public float maxValue;
	public enum Orientation
	{
		Vertical,
		Horizontal
	};
	public Orientation orientation;
	
	public GUIStyle sliderStyle;
	public GUIStyle thumbStyle;
	
	/// <summary>
	/// Value changes only through IMGUI here; the tracked touch list from Control is not read.
	/// Unity's slider keeps the result between minValue and maxValue.
	/// </summary>
	void OnGUI()
	{
		if(orientation == Orientation.Horizontal)
		{
			value = GUI.HorizontalSlider(ControlRect, value, minValue, maxValue, sliderStyle, thumbStyle);
		}
		else if(orientation == Orientation.Vertical)
		{
			value = GUI.VerticalSlider(ControlRect, value, minValue, maxValue, sliderStyle, thumbStyle);		
		}
	}

}
