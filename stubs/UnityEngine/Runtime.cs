// Stand-in for the Unity engine (not the engine): Time, Application, Resources, WWW, AssetBundle, Caching, AsyncOperation.
// WWW makes a real HTTP GET (synchronously, so frames stay deterministic); art that nothing registered is a blank placeholder.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale { get; set; } = 1f;
		/// <summary>
		/// Fixed at 0.02 and read-only in this stub, while Unity lets a script set it.
		/// </summary>
		public static float fixedDeltaTime { get; } = 0.02f;

		internal static void Advance(float frame)
		{
			deltaTime = frame * timeScale;
			time += deltaTime;
			// Advances by the simulated frame length, not by wall-clock time as in Unity.
			realtimeSinceStartup += frame;
		}

		internal static void Reset()
		{
			time = deltaTime = realtimeSinceStartup = 0f;
			timeScale = 1f;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static RuntimePlatform platform { get; set; }
		public static SystemLanguage systemLanguage { get; set; }
		public static int targetFrameRate { get; set; }

		public static void LoadLevel(string name) { Host.LoadLevel(name); }

		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Host.LoadLevelAdditive(name); }

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
			Host.openedUrls.Add(url);
		}

		public static void Quit() { Host.quitRequested = true; }

		internal static void Reset()
		{
			loadedLevelName = "";
			platform = RuntimePlatform.WindowsEditor;
			systemLanguage = SystemLanguage.English;
			targetFrameRate = -1;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string levelName;
		public bool isDone { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>What the host registered under the path; else, for art, a blank placeholder; else null.</summary>
		public static Object Load(string path) { return Load(path, null); }

		public static Object Load(string path, Type type)
		{
			if (Host.resources.TryGetValue(path, out var found) && (type == null || type.IsInstanceOfType(found))) return found;
			var made = Host.AssetFactory(path, type);
			if (made) Host.resources[path] = made;
			return made;
		}

		/// <summary>
		/// Unloads nothing in this stub and reports done at once.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }

		// Blank art: Texture, Material, AudioClip, TextAsset and the like. Prefabs must come from the host.
		internal static Object Placeholder(string path, Type type)
		{
			if (type == null || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type.IsAbstract) return null;
			var art = (Object)Activator.CreateInstance(type, true);
			art.name = path.Substring(path.LastIndexOf('/') + 1);
			return art;
		}
	}

	public static class Caching
	{
		internal static readonly HashSet<string> cached = new HashSet<string>();

		public static bool IsVersionCached(string url, int version) { return cached.Contains(version + " " + url); }

		internal static void Add(string url, int version) { cached.Add(version + " " + url); }
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public string url { get; private set; }
		public string error { get; private set; }
		public bool isDone { get; private set; }
		public float progress { get { return isDone ? 1f : 0f; } }
		public AssetBundle assetBundle { get; private set; }

		public WWW(string url) { this.url = url; Get(); }

		WWW(string url, int version)
		{
			this.url = url;
			if (Caching.IsVersionCached(url, version)) isDone = true;
			else if (Get()) Caching.Add(url, version);
			if (error == null) assetBundle = new AssetBundle { name = url.Substring(url.LastIndexOf('/') + 1) };
		}

		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url, version); }

		bool Get()
		{
			try
			{
				using (var response = client.GetAsync(url).GetAwaiter().GetResult())
				{
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
			isDone = true;
			return error == null;
		}

		public void Dispose() { }
	}

	public class AssetBundle : Object
	{
		public Object Load(string name, Type type) { return Host.AssetFactory(name, type); }

		/// <summary>
		/// In this stub the argument is ignored and only the bundle is marked destroyed. Unity also
		/// destroys the objects loaded from the bundle when the argument is true.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) { m_Destroyed = true; }
	}
}
