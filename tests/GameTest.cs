using System;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: each one starts from a reset engine and reset statics, and fails if a
/// script threw during its frames (the engine logs such errors and goes on).
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Engine.Reset();
	}

	public virtual void Dispose()
	{
		Assert.Empty(Engine.errors);
	}

	/// <summary>
	/// A scene object named as the scripts look it up, with the component they read on it.
	/// </summary>
	protected static T Ui<T>(string name) where T : Component
	{
		return GameplayScene.Gui<T>(name).GetComponent<T>();
	}

	/// <summary>
	/// Equal as the engine compares vectors (within 1e-5).
	/// </summary>
	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(expected == actual, expected + " != " + actual);
	}

	/// <summary>
	/// A GUI button named as the scene names it, under a panel that holds the click handler.
	/// </summary>
	protected static T Button<T>(GameObject panel, string name) where T : dfControl
	{
		return GameplayScene.Child(panel, name).AddComponent<T>();
	}
}
