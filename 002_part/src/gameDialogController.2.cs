using UnityEngine;

public partial class gameDialogController : MonoBehaviour
{
	/// <summary>
	/// One step of the typewriter effect: typeSpeed characters per second, with a longer pause
	/// after the end of a sentence or a line. loadNextLine rewinds it for each new line.
	/// </summary>
	void NGUItextEffect()
	{
		if(mOffset < mText.Length && mNextChar <= Time.time)
		{
			float delay = 1f / typeSpeed;
			char c = mText[mOffset];
			if(c == '.' || c == '!' || c == '?' || c == '\n') delay *= 4f;
			mNextChar = Time.time + delay;
			label.text = mText.Substring(0, ++mOffset);
		}
	}
}
