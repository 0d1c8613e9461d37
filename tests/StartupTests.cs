using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// J1, J3, J4: the initialization scene, and scene switches through the "levelLoader" scene.
public class StartupTests : GameTest
{
	static readonly string BundleList = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "AssetBundleListAndroid.txt"));
	readonly List<string> built = new List<string>();

	public StartupTests()
	{
		var art = Host.AssetFactory;
		// An NGUI atlas prefab is art: a blank one carries its UIAtlas.
		Host.AssetFactory = (path, type) =>
		{
			if (type != typeof(GameObject)) return art(path, type);
			var atlas = Host.Prefab(path);
			atlas.AddComponent<UIAtlas>();
			return atlas;
		};
		Host.LevelBuilder = level =>
		{
			built.Add(level);
			if (level == "levelLoader")
			{
				Switcher();
				Make<LevelLoaderControl>("LevelLoader");
			}
		};
	}

	static ResolutionSwitcherControl Switcher()
	{
		var switcher = Make<ResolutionSwitcherControl>("ResolutionSwitcherPrefab");
		switcher.assetBundleListAndroid = new TextAsset(BundleList);
		return switcher;
	}

	// Every bundle of the screen's resolution in the cache, as a finished download leaves it.
	static void CacheBundles(string suffix)
	{
		foreach (var line in BundleList.Split('\n'))
			if (line.Contains(suffix)) Host.Cache(BravomanAssetBundle.server + "android/" + line.Replace(" ", "%20"), 1);
	}

	static GameInitilization StartScene()
	{
		GameInitilization start = null;
		Host.Build(() =>
		{
			Switcher();
			Make("InitilizationUI");
			start = Make<GameInitilization>("GameInitilization");
			start.assetBundleListAndroid = new TextAsset(BundleList);
		});
		return start;
	}

	[Fact]
	public void StartWithNothingCachedLoadsTheDownloader()
	{
		StartScene();
		Assert.True(Host.RunUntil(() => Application.loadedLevelName != "", 10));
		Assert.Equal("ComicReaderDownloader", Application.loadedLevelName);
		Assert.Equal("ComicReaderDownloader", LevelLoaderControl.loadedLevel);
		Assert.Equal("HomeScene", PlayerPrefs.GetString("levelToLoad"));
		Assert.True(GameObject.Find("iAPStore"));
	}

	[Fact]
	public void StartWithEveryBundleCachedSwapsAssetsAndAddsTheHomeScene()
	{
		CacheBundles("_HD");
		var start = StartScene();
		Assert.True(Host.RunUntil(() => built.Contains("HomeScene"), 100));
		Host.Frames(2);
		Assert.Equal("", Application.loadedLevelName);
		Assert.Equal("HomeScene", LevelLoaderControl.loadedLevel);
		Assert.Equal("2x", tk2dSystem.CurrentPlatform);
		var title = (GameObject)Resources.Load("NGUI/TitleScreen/TitleScreen_ATLAS", typeof(GameObject));
		Assert.True(title.GetComponent<UIAtlas>().replacement);
		Assert.False(GameObject.Find("InitilizationUI"));
		Assert.True(start == null);
		Assert.True(GameObject.Find("ResolutionSwitcherPrefab"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void LevelButtonGoesThroughTheLevelLoaderToItsLevel()
	{
		CacheBundles("_HD");
		PlayerPrefs.SetInt("ActivatedPlayer", 1);
		var button = Make<goToLevelButton>("PlayButton");
		button.levelToLoad = "GameScene 2";
		Host.Click(button.gameObject);
		Assert.Equal("GameScene 2", PlayerPrefs.GetString("levelToLoad"));
		Host.Frame();
		Assert.Equal("levelLoader", Application.loadedLevelName);
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "GameScene 2", 100));
		Assert.Equal("GameScene 2", LevelLoaderControl.loadedLevel);
		Assert.Equal(new[] { "levelLoader", "GameScene 2" }, built);
		Assert.True(((Material)Resources.Load("SmoothMoves/PistolDaimyo", typeof(Material))).mainTexture);
		Assert.Empty(Host.errors);
	}
}
