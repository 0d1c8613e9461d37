// Stand-in for the SmoothMoves sprite and texture atlas (not the real library): a Sprite shows the atlas texture whose GUID
// it was given; the atlas maps texture names to GUIDs (set by the host).
using System;
using UnityEngine;

namespace SmoothMoves
{
	public class TextureAtlas : UnityEngine.Object
	{
		public string[] textureNames = new string[0];
		public string[] textureGUIDs = new string[0];

		public string GetTextureGUIDFromName(string textureName)
		{
			int i = Array.IndexOf(textureNames, textureName);
			return i < 0 ? null : textureGUIDs[i];
		}
	}

	public class Sprite : MonoBehaviour
	{
		public TextureAtlas atlas;
		public string textureGUID;

		public void SetTextureGUID(string guid) { textureGUID = guid; }
	}
}
