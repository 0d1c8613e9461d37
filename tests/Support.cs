using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Does the engine's part for a test: a fresh engine stand-in, and the objects a scene's code finds.
public abstract class GameTest : IDisposable
{
	protected GameTest() { Host.Reset(); }

	public void Dispose() { Host.Reset(); }

	protected static GameObject Make(string name, GameObject parent = null)
	{
		return parent ? Host.Child(parent, name) : new GameObject(name);
	}

	protected static T Make<T>(string name, GameObject parent = null) where T : Component
	{
		return Make(name, parent).AddComponent<T>();
	}
}
