// Stand-in for the HOTween tweening library (not the real library): the HOTween entry, its enums and TweenDelegate.
// Every live tween is advanced once a frame by Time.deltaTime from Host.Tick (UpdateType makes no difference here);
// Host.Reset drops them all.
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType { Linear, EaseOutQuad, EaseInCubic, EaseInOutQuad }

	public enum LoopType { Restart, Yoyo }

	public enum UpdateType { FixedUpdate }

	public static class HOTween
	{
		internal static readonly List<ABSTweenComponent> tweens = new List<ABSTweenComponent>();

		static HOTween()
		{
			Host.Tick += Step;
			Host.Resetting += () => tweens.Clear();
		}

		/// <summary>Nothing to set up: there is no update object to keep and no overwrite manager.</summary>
		public static void Init(bool permanentInstance, bool renameInstanceToCountTweens, bool allowOverwriteManager) { }

		public static Tweener To(object target, float duration, TweenParms parms) { return new Tweener(target, duration, parms, false); }

		public static Tweener To(object target, float duration, string propName, object endVal) { return To(target, duration, new TweenParms().Prop(propName, endVal)); }

		public static Tweener To(object target, float duration, string propName, object endVal, bool isRelative) { return To(target, duration, new TweenParms().Prop(propName, endVal, isRelative)); }

		/// <summary>Starts at the given values (set at once) and ends at the values the target has now.</summary>
		public static Tweener From(object target, float duration, TweenParms parms) { return new Tweener(target, duration, parms, true); }

		public static Tweener From(object target, float duration, string propName, object fromVal) { return From(target, duration, new TweenParms().Prop(propName, fromVal)); }

		/// <summary>Kills every tween and sequence; no OnComplete fires.</summary>
		public static void Kill()
		{
			foreach (var tween in tweens.ToArray()) tween.Kill();
		}

		static void Step()
		{
			float dt = Time.deltaTime;
			foreach (var tween in tweens.ToArray()) if (!tween.killed) tween.Step(dt);
		}
	}
}

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}
