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

	/// <summary>Runs half-second frames until seconds have passed.</summary>
	protected static void Run(float seconds)
	{
		for (int i = 0; i < seconds * 2; i++) Engine.Frame(0.5f);
	}
}
