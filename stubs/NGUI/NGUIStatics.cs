// Stand-in for the NGUI UI library (not the real library): NGUITools, NGUIMath and Localization.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class NGUITools
{
	// The engine stand-in's Camera keeps no culling mask, so the camera drawing the game's layers is the main
	// camera; without one, the first enabled camera.
	public static Camera FindCameraForLayer(int layer)
	{
		if (Camera.main != null) return Camera.main;
		foreach (Camera c in (Camera[])UnityEngine.Object.FindObjectsOfType(typeof(Camera)))
			if (c.enabled) return c;
		return null;
	}
}

public static class NGUIMath
{
	// The half-pixel offset is only needed on Direct3D 9 (Windows); on the game's platform the position is unchanged.
	public static Vector3 ApplyHalfPixelOffset(Vector3 pos, Vector3 scale)
	{
		return pos;
	}
}

public static class Localization
{
	// Language data: lines "key = value" ("\n" in a value is a line break, "//" starts a comment line).
	// The game ships its language data as Localization.txt beside the game; a key it lacks is returned as it is.
	public static string dataFile = Path.Combine(AppContext.BaseDirectory, "Localization.txt");
	static Dictionary<string, string> mDictionary;
	static string mLoadedFrom;

	public static string Localize(string key)
	{
		if (mDictionary == null || mLoadedFrom != dataFile) Load();
		string val;
		return (key != null && mDictionary.TryGetValue(key, out val)) ? val : key;
	}

	static void Load()
	{
		mDictionary = new Dictionary<string, string>();
		mLoadedFrom = dataFile;
		if (string.IsNullOrEmpty(dataFile) || !File.Exists(dataFile)) return;
		foreach (string line in File.ReadAllLines(dataFile))
		{
			int eq = line.IndexOf('=');
			if (eq < 1 || line.TrimStart().StartsWith("//")) continue;
			mDictionary[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
		}
	}
}
