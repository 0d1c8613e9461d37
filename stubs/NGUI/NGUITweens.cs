// Stand-in for the NGUI UI library (not the real library): UITweener, TweenColor, TweenScale. An enabled tweener
// advances by Time.deltaTime each frame; a Once tween disables itself at the end.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, PingPong }

	public Style style = Style.Once;
	public float duration = 1f;
	float mFactor;
	float mDirection = 1f;

	public void Reset()
	{
		mFactor = 0f;
		mDirection = 1f;
		Sample(mFactor);
	}

	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
	}

	// protected so reflection on the concrete tween type finds it
	protected void Update()
	{
		mFactor += (duration > 0f ? Time.deltaTime / duration : 1f) * mDirection;
		if (style == Style.PingPong)
		{
			while (mFactor > 1f || mFactor < 0f) { mFactor = mFactor > 1f ? 2f - mFactor : -mFactor; mDirection = -mDirection; }
		}
		else if (mFactor >= 1f || mFactor <= 0f) { mFactor = Mathf.Clamp01(mFactor); enabled = false; }
		Sample(mFactor);
	}

	protected abstract void Sample(float factor);
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void Sample(float f)
	{
		Color c = new Color(from.r + (to.r - from.r) * f, from.g + (to.g - from.g) * f, from.b + (to.b - from.b) * f, from.a + (to.a - from.a) * f);
		UIWidget w = GetComponent(typeof(UIWidget)) as UIWidget;
		if (w != null) { w.color = c; return; }
		Renderer r = GetComponent(typeof(Renderer)) as Renderer;
		if (r != null) r.material.color = c;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(float f)
	{
		transform.localScale = Vector3.Lerp(from, to, f);
	}
}
