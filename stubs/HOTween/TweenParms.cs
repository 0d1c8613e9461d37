// Stand-in for the HOTween tweening library (not the real library): TweenParms and SequenceParms, the chained settings
// a Tweener or a Sequence is made from.
using System.Collections.Generic;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
	public class TweenParms
	{
		internal class PropInfo { public string name; public object value; public bool relative; }

		internal readonly List<PropInfo> props = new List<PropInfo>();
		internal int loops = 1;
		internal LoopType loopType;
		internal EaseType easeType = EaseType.EaseOutQuad;
		internal float delay;
		internal TweenDelegate.TweenCallback onComplete, onUpdate;

		public TweenParms Prop(string propName, object endVal) { return Prop(propName, endVal, false); }

		public TweenParms Prop(string propName, object endVal, bool isRelative)
		{
			props.Add(new PropInfo { name = propName, value = endVal, relative = isRelative });
			return this;
		}

		/// <summary>loops = number of plays (a Yoyo there and back is 2); -1 = forever.</summary>
		public TweenParms Loops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }

		public TweenParms Ease(EaseType easeType) { this.easeType = easeType; return this; }

		public TweenParms Delay(float delay) { this.delay = delay; return this; }

		/// <summary>
		/// The update type is ignored in this stub, unlike HOTween, which then advances the tween
		/// in the chosen update loop, such as FixedUpdate.
		/// </summary>
		public TweenParms UpdateType(UpdateType updateType) { return this; }

		public TweenParms OnComplete(TweenDelegate.TweenCallback callback) { onComplete = callback; return this; }

		public TweenParms OnUpdate(TweenDelegate.TweenCallback callback) { onUpdate = callback; return this; }
	}

	public class SequenceParms
	{
		internal int loops = 1;
		internal LoopType loopType;
		internal TweenDelegate.TweenCallback onComplete;

		public SequenceParms Loops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }

		public SequenceParms OnComplete(TweenDelegate.TweenCallback callback) { onComplete = callback; return this; }
	}
}
