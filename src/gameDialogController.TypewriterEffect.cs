using UnityEngine;

public partial class gameDialogController : MonoBehaviour
{
	/// <summary>
	/// One step of the typewriter effect: typeSpeed characters per second, with a longer pause
	/// after the end of a sentence or a line, so a frame shows every character due in it.
	/// loadNextLine rewinds it for each new line.
	/// </summary>
	void NGUItextEffect()
	{
		while(mOffset < mText.Length && mNextChar <= Time.time)
		{
			float delay = 1f / typeSpeed;
			char c = mText[mOffset];
			if(c == '.' || c == '!' || c == '?' || c == '\n') delay *= 4f;
			mNextChar = Mathf.Max(mNextChar, Time.time - Time.deltaTime) + delay;
			label.text = mText.Substring(0, ++mOffset);
		}
	}
}
