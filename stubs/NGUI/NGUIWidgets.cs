// Stand-in for the NGUI UI library (not the real library): widgets, labels, sprites, fonts, atlases and panels,
// keeping the state the game sets. Nothing is drawn. State lives in public/[SerializeField] fields so it survives Instantiate.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] Color mColor = Color.white;

	// Properties, as HOTween tweens "color" and "alpha" by name.
	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
	public Color effectColor = Color.black;
	public UIFont font;
	public int lineWidth;		// pixels, 0 = unlimited
	public int maxLineCount;	// 0 = unlimited
	public bool supportEncoding = true;
	public UIFont.SymbolStyle symbolStyle = UIFont.SymbolStyle.None;

	public Transform cachedTransform { get { return transform; } }
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
	[SerializeField] float mFillAmount = 1f;

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }

	// Snaps the widget to whole pixels (NGUI 2 widgets are sized by localScale). The stand-in atlas holds no
	// sprite sizes, so the scale is rounded rather than set from the sprite's pixel size.
	public void MakePixelPerfect()
	{
		Vector3 s = transform.localScale;
		transform.localScale = new Vector3(Math.Max(1f, (float)Math.Round(s.x)), Math.Max(1f, (float)Math.Round(s.y)), 1f);
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3((float)Math.Round(p.x), (float)Math.Round(p.y), (float)Math.Round(p.z));
	}
}

public class UIFilledSprite : UISprite
{
}

public class UIFont : MonoBehaviour
{
	public enum SymbolStyle { None }

	public float glyphWidth = 10f;	// every glyph is this wide (font units)

	// Wraps words to maxWidth (font units; <= 0 = no limit), breaking words longer than a line, and keeps at most
	// maxLineCount lines (0 = all). Existing line breaks are kept. Lines are joined with "\n".
	public string WrapText(string text, float maxWidth, int maxLineCount, bool encoding, SymbolStyle symbolStyle)
	{
		if (string.IsNullOrEmpty(text)) return string.Empty;
		int perLine = (maxWidth > 0f && glyphWidth > 0f) ? Math.Max(1, (int)(maxWidth / glyphWidth)) : int.MaxValue;
		List<string> lines = new List<string>();
		foreach (string para in text.Replace("\r\n", "\n").Split('\n'))
		{
			string line = string.Empty;
			foreach (string w in para.Split(' '))
			{
				string word = w;
				while (word.Length > perLine)
				{
					if (line.Length > 0) { lines.Add(line); line = string.Empty; }
					lines.Add(word.Substring(0, perLine));
					word = word.Substring(perLine);
				}
				if (line.Length == 0) line = word;
				else if (line.Length + 1 + word.Length <= perLine) line += " " + word;
				else { lines.Add(line); line = word; }
			}
			lines.Add(line);
		}
		if (maxLineCount > 0 && lines.Count > maxLineCount) lines.RemoveRange(maxLineCount, lines.Count - maxLineCount);
		return string.Join("\n", lines);
	}
}

public class UIAtlas : MonoBehaviour
{
	public UIAtlas replacement;	// null = the real atlas is not loaded yet
}

public class UIDrawCall
{
	public enum Clipping { None }
}

public class UIPanel : MonoBehaviour
{
	[SerializeField] Vector4 mClipRange;

	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	public Vector4 clipRange { get { return mClipRange; } set { mClipRange = value; } }	// HOTween "clipRange"
}
