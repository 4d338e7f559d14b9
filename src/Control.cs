/*
 * Base class for on-screen controls: each frame it gathers the current touches of fingers assigned
 * to it, then classifies the left mouse button against ControlRect, with positions flipped to GUI
 * space where y grows down from the top. Subclasses overriding Awake, Start or Update must call
 * the base versions, which create the lists, pass the instance to
 * TouchController.Instance.AddControl and refresh input.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Control : MonoBehaviour
{
	public class ControlComparer : IComparer<Control>
	{
		/// <summary>
		/// Puts Control-state controls before World-state ones; within the same state the higher
		/// priority comes first, so a sorted list starts with the highest-priority Control-state
		/// entry.
		/// </summary>
		public int Compare (Control x, Control y)
		{
			if(x.state == ControlState.Control && y.state == ControlState.Control)
			{
				return CheckPriority(x.priority, y.priority);
			}
			else if(x.state == ControlState.Control && y.state == ControlState.World)
			{
				return -1;
			}
			else if(x.state == ControlState.World && y.state == ControlState.Control)
			{
				return 1;
			}
			else if(x.state == ControlState.World && y.state == ControlState.World)
			{
				return CheckPriority(x.priority, y.priority);
			}
			return 1;
		}
		
		int CheckPriority(Control.Priority pr1, Control.Priority pr2)
		{
			int intPr1 = (pr1 == Control.Priority.High) ? 2 : ((pr1 == Control.Priority.Middle) ? 1 : 0);
			int intPr2 = (pr2 == Control.Priority.High) ? 2 : ((pr2 == Control.Priority.Middle) ? 1 : 0);
			
			// Priorities map High 2, Middle 1, Low 0; a lower x returns 1 so x sorts after y, e.g.
			// Low against High gives 1.
			if(intPr1 < intPr2)
				return 1;
			else if(intPr1 == intPr2)
				return 0;
			return -1;
		}
	}
	
	public enum ControlState
	{
		Control,
		World
	}
	public ControlState state;
	public enum Priority
	{
		Low,
		Middle,
		High
	}
	public Priority priority;
	public enum MouseState
	{
		Out,
		Hover,
		Down,
		Stay,
		Up
	}
	public MouseState mouseState;
	public Rect ControlRect {get;set;}
	protected List<Touch> touches {get; set;}
	
	List<int> fingers;
	
	/// <summary>
	/// Read at each use, so the y flips below follow the screen's current size.
	/// </summary>
	int screenHeight { get { return Screen.height; } }
	
	protected virtual void Awake()
	{	
		fingers = new List<int>();
		touches = new List<Touch>();
	}
	
	protected virtual void Start () 
	{	
		TouchController.Instance.AddControl(this);
	}
	
	protected virtual void Update()
	{
		UpdateTouches();
		UpdateMouse();
	}
	
	void UpdateMouse()
	{
		// Input.mousePosition has its origin at the bottom-left, e.g. on a 1080-pixel-tall screen
		// mouse y 1000 becomes GUI y 80.
		Vector2 mousePosGUI = new Vector2(Input.mousePosition.x, screenHeight - Input.mousePosition.y);
		
		if(ControlRect.Contains(mousePosGUI))
		{
			if(Input.GetMouseButtonDown(0))
			{
				mouseState = MouseState.Down;
			}
			else if(Input.GetMouseButtonUp(0))
			{
				mouseState = MouseState.Up;
			}
			else if (Input.GetMouseButton(0))
			{
				mouseState = MouseState.Stay;
			}
			else
			{
				mouseState = MouseState.Hover;
			}
		}
		else
		{
			mouseState = MouseState.Out;
		}
	}
	
	void UpdateTouches()
	{		
		// Rebuilt each frame; a finger with no matching entry in Input.touches is skipped for that
		// frame but stays in fingers.
		touches.Clear();
		
		for(int i = 0; i < fingers.Count; i++)
		{
			Touch touch;
			
			if(FindTouch(fingers[i], out touch))
			{
				touches.Add(touch);
			}
		}
	}
	
	bool FindTouch(int fingerId, out Touch touch)
	{
		for(int i = 0; i < Input.touchCount; i++)
		{
			if(Input.touches[i].fingerId == fingerId)
			{
				touch = Input.touches[i];
				return true;
			}
		}
		touch = new Touch();
		return false;
	}
	
	protected int touchCount
	{
		get { return touches.Count; }
	}
	
	public bool hasTouches
	{
		get { return touchCount > 0; }
	}
	
	protected Touch GetTouch(int i)
	{
		return touches[i];
	}
	
	protected Vector2 GetTouchPosition(int i)
	{
		return new Vector2(touches[i].position.x, screenHeight - touches[i].position.y);
	}
	
	// Returns a Vector2 which is position of the touch divided by size of the control rectangle
	// i.e.: if control position is 0.5, 0.5 and touch is in the middle of the control - the result is 0.5, 0.5
	// if touch is near right bottom corner - result is 0.9, 0.9
	protected Vector2 GetRelativeTouchPosition(int i)
	{
		Vector2 tempTouchPosition = GetTouchPosition(i);
		
		// center.x - width / 2 is the rect's left edge, e.g. rect (100, 200, 200, 100) and GUI
		// touch (150, 250) give (0.25, 0.5).
		float x = (tempTouchPosition.x - (ControlRect.center.x - ControlRect.width / 2)) / ControlRect.width;
		float y = (tempTouchPosition.y - (ControlRect.center.y - ControlRect.height / 2)) / ControlRect.height;
		
		return new Vector2(x,y);
	}
	
	public void AddFinger(int fingerId)
	{
		fingers.Add(fingerId);
	}
	public void RemoveFinger(int fingerId)
	{
		// List.Remove drops only the first matching id, so a finger added twice stays once.
		fingers.Remove(fingerId);
	}
}
