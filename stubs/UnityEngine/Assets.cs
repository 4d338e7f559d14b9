// A stand-in for the Unity engine's components, assets and GUI: only the members the project
// calls. Nothing is drawn or heard; the GUI sliders follow the mouse.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		/// <summary>
		/// Velocity grows by force / mass over this frame's deltaTime.
		/// </summary>
		public void AddForce(Vector3 force)
		{
			velocity += force * (Time.deltaTime / mass);
		}
	}

	public class Collider : Component
	{
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public float pitch = 1;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class AudioClip : Object
	{
	}

	public class Light : Component
	{
		public float intensity = 1;
		public Color color;
	}

	public class Material : Object
	{
		public Color color;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
	}

	public enum ScaleMode
	{
		StretchToFill,
		ScaleToFit
	}

	public class GUIStyle
	{
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill)
		{
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			return Slide(position, value, leftValue, rightValue, true);
		}

		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue, GUIStyle slider, GUIStyle thumb)
		{
			return Slide(position, value, topValue, bottomValue, false);
		}

		/// <summary>
		/// With the mouse held over the rect, the value at the mouse along it; else the value given.
		/// </summary>
		static float Slide(Rect r, float value, float from, float to, bool horizontal)
		{
			Vector2 m = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if (!Input.GetMouseButton(0) || !r.Contains(m))
				return value;
			float t = horizontal ? (m.x - r.x) / r.width : (m.y - r.y) / r.height;
			return from + (to - from) * t;
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Nothing is drawn, so there is nothing to turn.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
		public Color color;
	}

	public class Image : Component
	{
		public Sprite sprite;
		public Color color;
	}
}
