using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and ends with no script having thrown.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected SceneTest() { Host.Reset(); }

	public void Dispose() { Assert.Empty(Host.errors); }

	/// <summary>The player's camera, tagged MainCamera, looking along +z from the origin.</summary>
	protected static Camera MainCamera(Vector3 position = default(Vector3))
	{
		GameObject go = new GameObject("Main Camera") { tag = "MainCamera" };
		go.transform.position = position;
		return go.AddComponent<Camera>();
	}

	/// <summary>An object with a box collider.</summary>
	protected static GameObject Box(string name, Vector3 position, float size = 1)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.AddComponent<BoxCollider>().size = Vector3.one * size;
		return go;
	}

	/// <summary>A click at the screen centre, then one frame.</summary>
	protected static void ClickCentre()
	{
		Host.Click(0);
		Host.Frame();
	}

	protected static bool Shows(string text) { return GUI.drawn.Any(d => d.text == text); }
}
