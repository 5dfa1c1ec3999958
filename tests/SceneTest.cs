using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Clear();
		PlayerPrefs.DeleteAll();
	}

	protected static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	/// <summary>A touch joystick: an Image with the knob's Image as its first child.</summary>
	protected static VirtualJoystick Joystick()
	{
		var joystick = Add<Image>("Joystick").gameObject.AddComponent<VirtualJoystick>();
		Add<Image>("Knob").transform.SetParent(joystick.transform);
		return joystick;
	}

	/// <summary>Runs frames of step seconds until seconds have passed.</summary>
	protected static void Run(float seconds, float step = 0.5f)
	{
		for (int i = 0; i < seconds / step; i++) Engine.Frame(step);
	}
}
