// Stand-in for the Unity engine's platform services (not the engine): PlayerPrefs kept in memory, Screen,
// SystemInfo and QualitySettings as host-settable values, Debug writing to standard output, Input fed by the
// host, and the enums and attributes the game names.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// Saved settings, kept in memory for the run; a missing int reads 0 (or the default given), a missing string "".
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		internal static void Clear() { values.Clear(); }

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetString(string key, string value) { values[key] = value; }

		public static bool HasKey(string key) { return values.ContainsKey(key); }
	}

	/// Screen size and flags; a host sets width/height. Host.Reset restores the defaults.
	public static class Screen
	{
		static int w, h, sleep;
		static bool full, portrait, portraitUpsideDown;

		static Screen()
		{
			Reset();
			Host.Resetting += Reset;
		}

		static void Reset()
		{
			w = 1280;
			h = 720;
			full = true;
			portrait = true;
			portraitUpsideDown = true;
			sleep = SleepTimeout.SystemSetting;
		}

		public static int width { get { return w; } set { w = value; } }
		public static int height { get { return h; } set { h = value; } }
		public static bool fullScreen { get { return full; } set { full = value; } }
		public static bool autorotateToPortrait { get { return portrait; } set { portrait = value; } }
		public static bool autorotateToPortraitUpsideDown { get { return portraitUpsideDown; } set { portraitUpsideDown = value; } }
		public static int sleepTimeout { get { return sleep; } set { sleep = value; } }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	/// deviceModel is set by a host ("PC" until then; Host.Reset restores it).
	public static class SystemInfo
	{
		static string model = "PC";

		static SystemInfo() { Host.Resetting += () => model = "PC"; }

		public static string deviceModel { get { return model; } set { model = value; } }
	}

	public static class QualitySettings
	{
		static int textureLimit;

		static QualitySettings() { Host.Resetting += () => textureLimit = 0; }

		public static int masterTextureLimit { get { return textureLimit; } set { textureLimit = value; } }
	}

	/// Log lines go to standard output (errors prefixed "Error: ", warnings "Warning: "); lines are not drawn.
	public static class Debug
	{
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }

		public static void Log(object message) { Console.WriteLine(Text(message)); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + Text(message)); }
		public static void LogError(object message) { Console.WriteLine("Error: " + Text(message)); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	/// Keyboard, mouse (button 0) and touch state, fed by the host. A key or button press counts as "down" for the
	/// frame it happens in only: the frame loop calls EndFrame at the end of every frame.
	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static bool mouseHeld, mousePressed;
		static Vector3 mouse;
		static Touch[] current = new Touch[0];

		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }

		/// Key by its name ("w", "space", "escape"...); an unknown name throws, as in Unity.
		public static bool GetKeyDown(string name) { return GetKeyDown(KeyFromName(name)); }

		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && mousePressed; }

		public static Vector3 mousePosition { get { return mouse; } }

		public static int touchCount { get { return current.Length; } }

		public static Touch[] touches { get { return (Touch[])current.Clone(); } }

		static KeyCode KeyFromName(string name)
		{
			KeyCode key;
			if (name != null && Enum.TryParse(name, true, out key) && Enum.IsDefined(typeof(KeyCode), key) && !char.IsDigit(name[0]))
				return key;
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}

		// ---- Host only (not Unity API): the host feeds input through these. ----

		/// Host only: presses a key (down this frame only).
		public static void SetKeyDown(KeyCode key)
		{
			pressed.Add(key);
		}

		/// Host only: mouse button 0 state and pointer position; going from up to down is a press for this frame.
		public static void SetMouse(bool down, Vector3 position)
		{
			if (down && !mouseHeld) mousePressed = true;
			mouseHeld = down;
			mouse = position;
		}

		/// Host only: the touches of this frame. Ended/Canceled touches are dropped at the end of the frame and
		/// Began ones become Stationary; the rest stay until the host sets touches again.
		public static void SetTouches(params Touch[] touches) { current = (Touch[])touches.Clone(); }

		// ---- Frame loop / Host.Reset ----

		internal static void EndFrame()
		{
			pressed.Clear();
			mousePressed = false;
			List<Touch> kept = new List<Touch>();
			foreach (Touch t in current)
			{
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) continue;
				Touch s = t;
				s.phase = TouchPhase.Stationary;
				kept.Add(s);
			}
			current = kept.ToArray();
		}

		internal static void Clear()
		{
			pressed.Clear();
			mouseHeld = false;
			mousePressed = false;
			mouse = Vector3.zero;
			current = new Touch[0];
		}
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Stationary, Ended, Canceled }

	public enum KeyCode
	{
		Escape = 27,
		Space = 32,
		D = 100,
		S = 115,
		W = 119
	}

	public enum RuntimePlatform
	{
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11
	}

	public enum SystemLanguage { English, Japanese }

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }

	/// Keeps a serialized field out of the inspector; no effect here.
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	/// Marks a private field as serialized: Instantiate copies it like a public field.
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
