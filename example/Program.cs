// The start: does the engine's part of the initialization scene and runs it. It creates the objects that scene's
// code finds by name or reads from its fields, runs frames until the start has loaded its next level, and prints the log.
using System;
using System.IO;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Host.Reset();
		var bundleList = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "AssetBundleListAndroid.txt")));
		var art = Host.AssetFactory;
		// An NGUI atlas prefab is art: a blank one carries its UIAtlas.
		Host.AssetFactory = (path, type) =>
		{
			if (type != typeof(GameObject)) return art(path, type);
			var atlas = Host.Prefab(path);
			atlas.AddComponent<UIAtlas>();
			return atlas;
		};
		Host.Build(() =>
		{
			new GameObject("ResolutionSwitcherPrefab").AddComponent<ResolutionSwitcherControl>().assetBundleListAndroid = bundleList;
			new GameObject("InitilizationUI");
			new GameObject("GameInitilization").AddComponent<GameInitilization>().assetBundleListAndroid = bundleList;
		});
		Host.RunUntil(() => Application.loadedLevelName != "", 3000);
		Console.WriteLine("Started; level now: " + (Application.loadedLevelName == "" ? "(none)" : Application.loadedLevelName));
	}
}
