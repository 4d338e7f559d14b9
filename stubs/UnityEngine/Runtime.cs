// A stand-in for the Unity engine's runtime: input, screen, time, scene loading, logging and saved
// prefs, with only the members the project calls. Where the host must set what a device or the
// engine would, the setter is the stand-in's own and says so.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		static bool wasHeld;
		static Vector3 lastMouse;

		/// <summary>
		/// This frame's touches; the setter is the stand-in's own, for the host's device.
		/// </summary>
		public static Touch[] touches { get; set; } = new Touch[0];

		/// <summary>
		/// The setter is the stand-in's own, for the host's device.
		/// </summary>
		public static Vector3 mousePosition { get; set; }

		/// <summary>
		/// The stand-in's own: whether the host holds the left mouse button down.
		/// </summary>
		public static bool mouseButton;

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static bool GetMouseButton(int button)
		{
			return mouseButton;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return mouseButton && !wasHeld;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return !mouseButton && wasHeld;
		}

		/// <summary>
		/// "Mouse X" and "Mouse Y" are the mouse's movement in pixels since the last frame; other
		/// axes, which only the editor reads, are 0.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			if (axisName == "Mouse X")
				return mousePosition.x - lastMouse.x;
			if (axisName == "Mouse Y")
				return mousePosition.y - lastMouse.y;
			return 0;
		}

		internal static void EndFrame()
		{
			wasHeld = mouseButton;
			lastMouse = mousePosition;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static int sleepTimeout;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>
		/// Each frame of the stand-in lasts a fiftieth of a second, scaled by timeScale.
		/// </summary>
		public static float deltaTime
		{
			get { return 0.02f * timeScale; }
		}

		public static float smoothDeltaTime
		{
			get { return deltaTime; }
		}
	}

	public static class Application
	{
		/// <summary>
		/// False, as on a device.
		/// </summary>
		public static bool isEditor
		{
			get { return false; }
		}

		public static int loadedLevel { get; private set; }

		/// <summary>
		/// Destroys the scene's objects and builds scene n through Engine.sceneBuilder, since no scene
		/// files are written.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.Clear();
			loadedLevel = index;
			Engine.sceneBuilder(index);
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static bool HasKey(string key)
		{
			return ints.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return ints.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void Save()
		{
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static float fogDensity;
		public static Color fogColor;
		public static Color ambientLight;
	}
}
