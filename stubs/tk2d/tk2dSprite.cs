// Stand-in for 2D Toolkit sprites (not the real library): a tk2dSprite keeps its collection, sprite name and colour;
// a sprite collection may list its sprite names (set by the host), and then only those can be set.
using System;
using UnityEngine;

public class tk2dSpriteCollectionData : UnityEngine.Object
{
	public string[] spriteNames;  // null: any name is accepted
}

public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData collection;
	public string spriteName;
	public Color color = Color.white;

	public void SetSprite(string name) { SetSprite(collection, name); }

	public void SetSprite(tk2dSpriteCollectionData newCollection, string name)
	{
		if (newCollection != null && newCollection.spriteNames != null && Array.IndexOf(newCollection.spriteNames, name) < 0) {
			Debug.LogError("SetSprite - Sprite not found in collection: " + name);
			return;
		}
		collection = newCollection;
		spriteName = name;
	}
}

public class tk2dClippedSprite : MonoBehaviour
{
	public Vector2 clipBottomLeft;
	public Color color = Color.white;
}

public static class tk2dSystem
{
	public static string CurrentPlatform;

	static tk2dSystem() { Host.Resetting += () => CurrentPlatform = null; }
}
