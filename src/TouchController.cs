/*
 * Routes raw screen touches to the registered on-screen controls. Each frame, a touch that begins
 * goes to the first control whose rectangle holds it, in the order the control comparer sorts
 * them. A touch that ends or is cancelled is removed from every control. Moving and stationary
 * touches are not routed here.
 */
using UnityEngine;
using System.Collections.Generic;

public class TouchController : MonoBehaviour {

	public static TouchController Instance;

	private List<Control> controls;
	private int screenHeight { get { return Screen.height; } }

	void Awake() {
	
		Instance = this;
		controls = new List<Control> ();

	}

	void Update() {

		for (int i = 0; i < Input.touchCount; i++) {

			Touch t = Input.touches[i];

			switch (t.phase) {

				case TouchPhase.Began:
					AddTouch(t);break;

				case TouchPhase.Ended :
					RemoveTouch(t);break;

				case TouchPhase.Canceled:
					RemoveTouch(t);break;
			}

		}

	}

	public void AddControl(Control control) {

		// A control is registered once, though the pedals call this every frame.
		if (controls.Contains (control))
			return;
		controls.Add (control);
		controls.Sort (new Control.ControlComparer ());

	}

	private void AddTouch(Touch touch) {
	
		// Touch y counts up from the bottom; flipping it gives the top-down GUI coordinates that
		// ControlRect uses, e.g. y 100 on a 1080 screen becomes 980.
		Vector2 v = new Vector2 (touch.position.x, screenHeight - touch.position.y);

		for (int i = 0; i < controls.Count; i++) {
		
			if (controls[i].ControlRect.Contains(v)) {

				controls[i].AddFinger(touch.fingerId);
				break;
			}

		}

	}

	private void RemoveTouch(Touch touch) {

		for (int i = 0; i < controls.Count; i++) {

			// Removal goes to all controls because this class does not record which control owns
			// the finger.
			controls[i].RemoveFinger(touch.fingerId);

		}

	}

}
