// The start: does the engine's part of the initialization scene and runs it. It creates the objects that scene's
// code finds by name or reads from its fields, runs frames until the start has loaded its next level, and prints the log.
// The bundles come from the asset server stand-in on 127.0.0.1: nothing is cached, so the start opens the downloader
// scene, which fetches them; continue goes through the levelLoader to the home scene; the start run again (as the
// next launch would, the cache kept) finds every bundle cached and adds the home scene.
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
		var server = new AssetServer(AssetServer.Fill(bundleList.text));
		server.Start();
		BravomanAssetBundle.server = server.url;
		AssetDownloaderControl downloader = null;
		Host.LevelBuilder = level =>
		{
			if (level == "ComicReaderDownloader") downloader = Downloader(bundleList);
			if (level == "levelLoader")
			{
				Switcher(bundleList);
				new GameObject("LevelLoader").AddComponent<LevelLoaderControl>();
			}
		};
		StartScene(bundleList);
		Host.RunUntil(() => Application.loadedLevelName != "", 3000);
		Console.WriteLine("Started; level now: " + (Application.loadedLevelName == "" ? "(none)" : Application.loadedLevelName));
		Host.RunUntil(() => downloader.continueButton.activeSelf, 3000);
		Console.WriteLine("Downloaded " + server.requests.FindAll(r => r.StartsWith("android/")).Count + " bundles from " + server.url + "; continue shown");
		Host.Click(downloader.continueButton);
		Host.RunUntil(() => Application.loadedLevelName == "HomeScene", 3000);
		Console.WriteLine("Continued; level now: " + Application.loadedLevelName);
		StartScene(bundleList);
		Host.RunUntil(() => !GameObject.Find("InitilizationUI"), 3000);
		Console.WriteLine("Started again; scene added: " + LevelLoaderControl.loadedLevel);
		server.Stop();
		Directory.Delete(server.folder, true);
	}

	static void StartScene(TextAsset bundleList)
	{
		Host.Build(() =>
		{
			Switcher(bundleList);
			new GameObject("InitilizationUI");
			new GameObject("GameInitilization").AddComponent<GameInitilization>().assetBundleListAndroid = bundleList;
		});
	}

	static void Switcher(TextAsset bundleList)
	{
		new GameObject("ResolutionSwitcherPrefab").AddComponent<ResolutionSwitcherControl>().assetBundleListAndroid = bundleList;
	}

	// The downloader scene's objects that its controller finds by name or reads from its fields.
	static AssetDownloaderControl Downloader(TextAsset bundleList)
	{
		var reader = new GameObject("AssetDownloader").AddComponent<AssetDownloaderControl>();
		reader.comicReaderReferenceAtlas1 = new GameObject("ComicReader").AddComponent<UIAtlas>();
		reader.comicReaderReferenceAtlas2 = new GameObject("ComicReader2").AddComponent<UIAtlas>();
		reader.comicReaderReferenceAtlas3 = new GameObject("ComicReader3").AddComponent<UIAtlas>();
		reader.comicReaderReferenceAtlas4 = new GameObject("ComicReader4").AddComponent<UIAtlas>();
		reader.assetBundleListAndroid = bundleList;
		reader.continueButton = new GameObject("ContinueButton");
		reader.continueButton.AddComponent<goToLevelButton>().levelToLoad = "HomeScene";
		reader.continueButton.SetActive(false);
		reader.loadingBarHolder = new GameObject("LoadingBar");
		new GameObject("LoadingBarProgress").transform.parent = reader.loadingBarHolder.transform;
		reader.connectionFailedMessage = new GameObject("ConnectionFailedMessage");
		reader.bundleErrorMessage = new GameObject("BundleErrorMessage");
		reader.comicsMusic = new GameObject("ComicsMusic");
		reader.comicsMusic.AddComponent<AudioSource>();
		return reader;
	}
}
