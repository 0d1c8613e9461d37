/*
 * Drives the comic reader's asset download scene against a local asset server filled from the
 * bundle list. It checks which bundles are requested, how the loading bar grows, the failure and
 * retry path, and the scene's Escape and music handling. The constructor starts the server, points
 * the bundle URL at it and installs a level builder that records each level built and makes the
 * downloader objects when that level loads. Dispose undoes this. Tests mark bundles as cached with
 * Cache so that only the uncached ones are fetched. Opened builds the downloader scene directly
 * when the start scene is not part of the test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// J2 with J1 and J4: the asset download scene ("ComicReaderDownloader") against the asset server stand-in on 127.0.0.1.
public class AssetDownloadTests : GameTest, IDisposable
{
	// What a 1280x720 screen needs: the _HD bundles, and the loadScreen and BGM ones.
	static readonly string[] Needed = Set("_HD");
	/// <summary>
	/// Keeps each line of BundleList that contains the size tag, "loadScreen" or "BGM", in list
	/// order; the expected request sequence in the first theory relies on that order.
	/// </summary>
	static string[] Set(string size) { return BundleList.Split('\n').Where(l => l.Contains(size) || l.Contains("loadScreen") || l.Contains("BGM")).ToArray(); }
	readonly string defaultServer = BravomanAssetBundle.server;
	/// <summary>
	/// Each test gets its own server with a file for every line of the list; Dispose deletes that
	/// folder.
	/// </summary>
	readonly AssetServer server = new AssetServer(AssetServer.Fill(BundleList));
	/// <summary>
	/// Every level the host is asked to build, in order; tests compare it with the levels they
	/// expect to load.
	/// </summary>
	readonly List<string> built = new List<string>();
	/// <summary>
	/// Stays null until the level builder builds ComicReaderDownloader, so tests can wait on it
	/// becoming non-null.
	/// </summary>
	AssetDownloaderControl downloader;

	public AssetDownloadTests()
	{
		server.Start();
		// Must be set before any scene starts; Cache builds its keys from the same URL, so the
		// cached entries match the requests.
		BravomanAssetBundle.server = server.url;
		MusicControl.musicDisabled = false;
		BlankAtlases();
		// Replaces the host's level builder: every level name is recorded, and the downloader's
		// objects are made only for that one level.
		Host.LevelBuilder = level =>
		{
			built.Add(level);
			if (level == "ComicReaderDownloader") downloader = Downloader();
		};
	}

	public new void Dispose()
	{
		server.Stop();
		// Recursive delete also removes the subfolders the server wrote under its folder.
		Directory.Delete(server.folder, true);
		// Restored before base.Dispose so that the next test starts from the saved URL.
		BravomanAssetBundle.server = defaultServer;
		base.Dispose();
	}

	// The objects of the downloader scene that its controller finds by name or reads from its fields.
	static AssetDownloaderControl Downloader()
	{
		var reader = Make<AssetDownloaderControl>("AssetDownloader");
		reader.comicReaderReferenceAtlas1 = Make<UIAtlas>("ComicReader");
		reader.comicReaderReferenceAtlas2 = Make<UIAtlas>("ComicReader2");
		reader.comicReaderReferenceAtlas3 = Make<UIAtlas>("ComicReader3");
		reader.comicReaderReferenceAtlas4 = Make<UIAtlas>("ComicReader4");
		// The same list text the initialization object gets, so both work from one bundle set.
		reader.assetBundleListAndroid = new TextAsset(BundleList);
		reader.continueButton = Make<goToLevelButton>("ContinueButton").gameObject;
		reader.continueButton.GetComponent<goToLevelButton>().levelToLoad = "HomeScene";
		// Starts hidden; the tests treat it becoming active as the sign that the download
		// finished.
		reader.continueButton.SetActive(false);
		reader.loadingBarHolder = Make("LoadingBar");
		// The bar's progress child; the first theory samples its localScale.x each frame as the
		// bar width.
		Make("LoadingBarProgress", reader.loadingBarHolder);
		reader.connectionFailedMessage = Make("ConnectionFailedMessage");
		reader.bundleErrorMessage = Make("BundleErrorMessage");
		reader.comicsMusic = Make<AudioSource>("ComicsMusic").gameObject;
		// Not stored in a field; it is made so that a lookup by name finds it.
		Make<UILabel>("DownloadLabel");
		return reader;
	}

	static void StartScene()
	{
		// Builds the initialization scene with the level switcher. Depending on what is cached, it
		// moves on to the downloader level or straight to HomeScene.
		Host.Build(() =>
		{
			Switcher();
			Make("InitilizationUI");
			Make<GameInitilization>("GameInitilization").assetBundleListAndroid = new TextAsset(BundleList);
		});
	}

	void Cache(IEnumerable<string> lines)
	{
		// Spaces become %20 so that the cache key matches the URL the downloader requests.
		foreach (var line in lines) Host.Cache(server.url + "android/" + line.Replace(" ", "%20"), 1);
	}

	// The downloader scene opened, its Start run and its first WWW answered.
	static AssetDownloaderControl Opened()
	{
		AssetDownloaderControl reader = null;
		// The scene is built in place rather than through the level builder, so no level name is
		// recorded.
		Host.Build(() => reader = Downloader());
		// Two frames: one runs Start and the next delivers the first WWW answer, as the comment
		// above says.
		Host.Frames(2);
		return reader;
	}

	// A 960x540 screen takes the _SD set, as the asset swap does.
	[Theory]
	[InlineData(1280, 720, "_HD")]
	[InlineData(960, 540, "_SD")]
	public void StartDownloadsTheMissingBundlesThenFindsThemCachedAndGoesHome(int width, int height, string size)
	{
		Screen.width = width;
		Screen.height = height;
		var needed = Set(size);
		// Only the first needed bundle is cached, so the requests should be t.txt followed by each
		// remaining needed bundle.
		Cache(needed.Take(1));
		StartScene();
		Assert.True(Host.RunUntil(() => downloader, 10));
		var bar = GameObject.Find("LoadingBarProgress").transform;
		var widths = new List<float>();
		// Records the bar width every frame until the continue button becomes active.
		Assert.True(Host.RunUntil(() => { widths.Add(bar.localScale.x); return downloader.continueButton.activeSelf; }, 300));
		Assert.Equal(new[] { "t.txt" }.Concat(needed.Skip(1).Select(l => "android/" + l)), server.requests);
		// The sampled widths, sorted, must equal the sampled widths as taken, so the bar never
		// shrinks.
		Assert.Equal(widths.OrderBy(w => w), widths);
		// The middle sample must fall between 300 and 466 and the last between 765 and 766, so the
		// bar grows in steps to its end width.
		Assert.InRange(widths[widths.Count / 2], 300f, 466f);
		Assert.InRange(widths.Last(), 765f, 766f);
		Assert.False(downloader.loadingBarHolder.activeSelf);
		Assert.False(downloader.connectionFailedMessage.activeSelf);

		// The next start finds every bundle cached, and the asset swap fetches nothing more.
		StartScene();
		Assert.True(Host.RunUntil(() => LevelLoaderControl.loadedLevel == "HomeScene", 100));
		Host.Frames(2);
		// The downloader level is built only on the first start; the second start goes straight to
		// HomeScene.
		Assert.Equal(new[] { "ComicReaderDownloader", "HomeScene" }, built);
		Assert.False(GameObject.Find("InitilizationUI"));
		// No android request is made beyond those of the first run.
		Assert.Equal(needed.Length - 1, server.requests.Count(r => r.StartsWith("android/")));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void WithNothingToFetchTheContinueButtonShowsAtOnce()
	{
		Cache(Needed);
		var reader = Opened();
		Assert.True(reader.continueButton.activeSelf);
		Assert.False(reader.loadingBarHolder.activeSelf);
		// With everything cached, the version file is the only request.
		Assert.Equal(new[] { "t.txt" }, server.requests);
	}

	[Fact]
	public void ServerDownShowsTheFailureAndRetriesEverySixSeconds()
	{
		server.Stop();
		var reader = Opened();
		Assert.True(reader.connectionFailedMessage.activeSelf);
		Assert.False(reader.loadingBarHolder.activeSelf);
		server.Start();
		// No request comes at 5.9 s and one comes by 6.1 s, which pins the retry delay at six
		// seconds.
		Host.RunSeconds(5.9f);
		Assert.Empty(server.requests);
		Host.RunSeconds(0.2f);
		Assert.Equal("t.txt", server.requests.First());
		Assert.True(Host.RunUntil(() => reader.continueButton.activeSelf, 300));
		Assert.False(reader.connectionFailedMessage.activeSelf);
		// Back online, one check goes on every six seconds.
		int checks = server.requests.Count(r => r == "t.txt");
		// Twelve more seconds give exactly two more version checks.
		Host.RunSeconds(12);
		Assert.Equal(checks + 2, server.requests.Count(r => r == "t.txt"));
		Assert.Empty(Host.errors);
	}

	// A bundle the asset swap can't fetch leaves its art blank; the level still loads, and so does the next one.
	[Fact]
	public void ABundleTheSwapCannotFetchLeavesItsArtBlankAndTheLevelsStillLoad()
	{
		// Removes the TitleScreen HD bundle from the server's version folder "1", so that fetch
		// fails.
		File.Delete(Path.Combine(server.folder, "android", "1", "TitleScreen_HD.unity3d"));
		// This test needs no downloader: only levelLoader gets its switcher and loader.
		Host.LevelBuilder = level =>
		{
			built.Add(level);
			if (level == "levelLoader")
			{
				Switcher();
				Make<LevelLoaderControl>("LevelLoader");
			}
		};
		// Each click goes through levelLoader to the named level; the second level must still load
		// after the failed fetch.
		foreach (var level in new[] { "HomeScene", "BMSTR Intro Cutscenes" })
		{
			var button = Make<goToLevelButton>("Button");
			button.levelToLoad = level;
			Host.Click(button.gameObject);
			Assert.True(Host.RunUntil(() => built.Contains(level), 100));
		}
		var title = (GameObject)Resources.Load("NGUI/TitleScreen/TitleScreen_ATLAS", typeof(GameObject));
		// The title atlas gets no replacement because its bundle is gone, while the stage selector
		// atlas still gets one.
		Assert.False(title.GetComponent<UIAtlas>().replacement);
		Assert.True(((GameObject)Resources.Load("NGUI/StageSelectorAtlas/StageSelectorAtlas_ATLAS", typeof(GameObject))).GetComponent<UIAtlas>().replacement);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ADownloadErrorLogsTheWarningAndDisconnects()
	{
		// Deleting the second needed bundle makes its request answer 404.
		File.Delete(Path.Combine(server.folder, "android", Needed[1]));
		var console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		AssetDownloaderControl reader;
		// The console is restored in finally, so an exception here does not leave later output
		// redirected.
		try { reader = Opened(); Host.Frames(30); }
		finally { Console.SetOut(console); }
		// The analytics warning is only visible through the redirected console text.
		Assert.Contains("EasyAnalytics: WARNING | Asset Bundle Download Failed 1 | 404 Not Found", log.ToString());
		Assert.True(reader.connectionFailedMessage.activeSelf);
		Assert.False(reader.loadingBarHolder.activeSelf);
		Assert.False(reader.continueButton.activeSelf);
	}

	// Awake reads how the reader was opened and whether the music is off.
	[Theory]
	[InlineData(false, false)]
	[InlineData(true, true)]
	public void EscapeQuitsUnlessOpenedFromTheExtrasAndMusicOffMutesTheComics(bool fromExtras, bool musicDisabled)
	{
		Cache(Needed);
		// 1 means the reader was opened from the extras; Escape then leads back to levelLoader
		// instead of quitting.
		PlayerPrefs.SetInt("ComicLoadedFromHomeScene", fromExtras ? 1 : 0);
		MusicControl.musicDisabled = musicDisabled;
		var reader = Opened();
		Assert.Equal(musicDisabled ? 0f : 1f, reader.comicsMusic.audio.volume);
		Input.SetKeyDown(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(!fromExtras, Host.quitRequested);
		Assert.Equal(fromExtras ? "levelLoader" : "", Application.loadedLevelName);
		// The flag is reset to 0 after Escape in both cases.
		Assert.Equal(0, PlayerPrefs.GetInt("ComicLoadedFromHomeScene"));
		Assert.Empty(Host.errors);
	}
}
