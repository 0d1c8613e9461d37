// Stand-in for 2D Toolkit sprite animation (not the real library): Play starts the clip named, which lasts clipLength
// seconds of game time; then AnimationCompleted is called.
using UnityEngine;

public class tk2dSpriteAnimationClip
{
	public string name;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public float clipLength = 0.5f;
	public tk2dSpriteAnimationClip currentClip;
	public float clipTime;
	public bool playing;
	public System.Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	public void Play(string name)
	{
		currentClip = new tk2dSpriteAnimationClip { name = name };
		clipTime = 0;
		playing = true;
	}

	void Update()
	{
		if (!playing) return;
		clipTime += Time.deltaTime;
		if (clipTime < clipLength) return;
		playing = false;
		if (AnimationCompleted != null) AnimationCompleted(this, currentClip);
	}
}
