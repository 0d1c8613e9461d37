using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Does the engine's part for a test: a fresh engine stand-in, and the objects a scene's code finds.
public abstract class GameTest : IDisposable
{
	// The bundle list the game ships, as the build copies it beside the tests.
	public static readonly string BundleList = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "AssetBundleListAndroid.txt"));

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

	// An NGUI atlas prefab is art: a blank one carries its UIAtlas.
	public static void BlankAtlases()
	{
		var art = Host.AssetFactory;
		Host.AssetFactory = (path, type) => type != typeof(GameObject) ? art(path, type) : Host.Prefab(path).AddComponent<UIAtlas>().gameObject;
	}

	// Every bundle of the list in the download cache, as a finished download leaves it.
	public static void CacheBundles()
	{
		foreach (var line in BundleList.Split('\n'))
			Host.Cache(BravomanAssetBundle.server + "android/" + line.Replace(" ", "%20"), 1);
	}

	// The scene object that swaps in a level's assets.
	public static ResolutionSwitcherControl Switcher()
	{
		var switcher = new GameObject("ResolutionSwitcherPrefab").AddComponent<ResolutionSwitcherControl>();
		switcher.assetBundleListAndroid = new TextAsset(BundleList);
		return switcher;
	}
}
