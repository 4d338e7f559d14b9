using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh engine for each test, launched as the example launches it: an 800x480 screen and scene 0.
/// </summary>
public abstract class EngineTest
{
	protected EngineTest()
	{
		Engine.Reset();
		Scenes.Start();
	}

	protected static void Frame(params Touch[] touches)
	{
		Input.touches = touches;
		Engine.Frame();
	}

	/// <summary>
	/// A touch at x, y in the controls' top-down GUI space.
	/// </summary>
	protected static Touch At(TouchPhase phase, float x, float y, int finger = 1, float dx = 0, float dy = 0)
	{
		return new Touch { fingerId = finger, phase = phase, position = new Vector2(x, Scenes.Height - y), deltaPosition = new Vector2(dx, dy) };
	}

	/// <summary>
	/// The mouse at x, y in GUI space.
	/// </summary>
	protected static void Mouse(float x, float y, bool held)
	{
		Input.mousePosition = new Vector3(x, Scenes.Height - y, 0);
		Input.mouseButton = held;
	}

	protected static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
