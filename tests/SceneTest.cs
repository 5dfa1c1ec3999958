using UnityEngine;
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

	/// <summary>Runs frames of step seconds until seconds have passed.</summary>
	protected static void Run(float seconds, float step = 0.5f)
	{
		for (int i = 0; i < seconds / step; i++) Engine.Frame(step);
	}
}
