using UnityEngine;

public partial class localizationController : MonoBehaviour {

	/* One step of the typewriter effect: typeSpeed characters per second, with a longer pause
	 * after the end of a sentence or a line, so a frame shows every character due in it. Once
	 * the whole line is shown the effect stops and rewinds, so the next printLine types its line
	 * from the first character.
	 * */
	void NGUItextEffect()
	{
		if(mOffset < mText.Length)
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
		else
		{
			playTypeWriterEffect = false;
			mOffset = 0;
			mNextChar = 0;
		}
	}
}
