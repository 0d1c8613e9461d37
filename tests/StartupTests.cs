/*
 * Tests the start-up scene and the switch between levels through the "levelLoader" scene. The
 * constructor installs a level builder that records every level name the host builds, in order,
 * and gives "levelLoader" its switcher and LevelLoaderControl. StartScene builds the
 * initialization objects inside Host.Build. Each test then runs frames until a level loads or
 * shows up in that record, and checks PlayerPrefs, the level names and which objects remain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// J1, J3, J4: the initialization scene, and scene switches through the "levelLoader" scene.
public class StartupTests : GameTest
{
	/// <summary>
	/// Level names in the order the host built them; the level-button test compares it to the exact
	/// two-step sequence.
	/// </summary>
	readonly List<string> built = new List<string>();

	public StartupTests()
	{
		// Atlas prefabs come back as blank objects carrying UIAtlas, so the cached-bundle test can
		// read the TitleScreen atlas's replacement.
		BlankAtlases();
		// Runs for every level the host builds. Only "levelLoader" gets objects, so any other
		// level is just recorded.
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

	// lineEnd: what ends the bundle list file.
	static GameInitilization StartScene(string lineEnd = "")
	{
		GameInitilization start = null;
		Host.Build(() =>
		{
			// The switcher and GameInitilization both get the same list with the same ending, so
			// the newline case reaches both readers.
			Switcher().assetBundleListAndroid = new TextAsset(BundleList + lineEnd);
			Make("InitilizationUI");
			start = Make<GameInitilization>("GameInitilization");
			start.assetBundleListAndroid = new TextAsset(BundleList + lineEnd);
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
		// The downloader is told to continue to HomeScene.
		Assert.Equal("HomeScene", PlayerPrefs.GetString("levelToLoad"));
		Assert.True(GameObject.Find("iAPStore"));
	}

	// A bundle list saved with a newline at its end reads the same.
	[Theory]
	[InlineData("")]
	[InlineData("\n")]
	public void StartWithEveryBundleCachedSwapsAssetsAndAddsTheHomeScene(string lineEnd)
	{
		CacheBundles();
		var start = StartScene(lineEnd);
		Assert.True(Host.RunUntil(() => built.Contains("HomeScene"), 100));
		Host.Frames(2);
		// HomeScene is added rather than loaded, so loadedLevelName stays empty while
		// LevelLoaderControl still records HomeScene.
		Assert.Equal("", Application.loadedLevelName);
		Assert.Equal("HomeScene", LevelLoaderControl.loadedLevel);
		Assert.Equal("2x", tk2dSystem.CurrentPlatform);
		var title = (GameObject)Resources.Load("NGUI/TitleScreen/TitleScreen_ATLAS", typeof(GameObject));
		Assert.True(title.GetComponent<UIAtlas>().replacement);
		Assert.False(GameObject.Find("InitilizationUI"));
		// A destroyed Unity component compares equal to null, so this passes once
		// GameInitilization has removed itself.
		Assert.True(start == null);
		Assert.True(GameObject.Find("ResolutionSwitcherPrefab"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void LevelButtonGoesThroughTheLevelLoaderToItsLevel()
	{
		CacheBundles();
		StageScene.Choose(PlayableCharacter.BravoWoman);
		var button = Make<goToLevelButton>("PlayButton");
		button.levelToLoad = "GameScene 2";
		Host.Click(button.gameObject);
		Assert.Equal("GameScene 2", PlayerPrefs.GetString("levelToLoad"));
		// One frame after the click, "levelLoader" is the loaded level; the loader then moves on
		// to the target level.
		Host.Frame();
		Assert.Equal("levelLoader", Application.loadedLevelName);
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "GameScene 2", 100));
		Assert.Equal("GameScene 2", LevelLoaderControl.loadedLevel);
		Assert.Equal(new[] { "levelLoader", "GameScene 2" }, built);
		Assert.True(((Material)Resources.Load("SmoothMoves/PistolDaimyo", typeof(Material))).mainTexture);
		Assert.Empty(Host.errors);
	}
}
