// Stand-in for the HOTween tweening library (not the real library): Tweener, which tweens members of a target found by
// name (fields or properties, any visibility), and Sequence, which runs appended tweeners one after another; both on a
// shared base that keeps time, loops, delay, play state and the callbacks.
using System;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween
{
	public abstract class ABSTweenComponent
	{
		internal int loops = 1;
		internal LoopType loopType;
		internal float delay;
		internal TweenDelegate.TweenCallback onComplete, onUpdate;
		internal bool playing = true, killed;
		float fullElapsed;
		int cycle;

		public bool isComplete { get; private set; }
		/// <summary>Seconds played in the current loop.</summary>
		public float elapsed { get; private set; }

		/// <summary>Length of one loop.</summary>
		internal abstract float duration { get; }
		/// <summary>Shows the tween at a position in [0, duration] (Yoyo already applied).</summary>
		internal abstract void Render(float position);
		internal abstract bool TargetGone();

		internal float fullDuration { get { return duration * Math.Max(loops, 1); } }

		protected void Setup(int loops, LoopType loopType)
		{
			this.loops = loops < 0 ? -1 : Math.Max(loops, 1);
			this.loopType = loopType;
		}

		public void Play() { playing = true; }

		public void Pause() { playing = false; }

		/// <summary>Stops the tween where it is; OnComplete does not fire.</summary>
		public void Kill()
		{
			killed = true;
			HOTween.tweens.Remove(this);
		}

		/// <summary>Sends the tween to a time counted over all its loops; at or past the end it completes.</summary>
		public void GoTo(float time, bool forceUpdate)
		{
			if (killed || isComplete) return;
			if (TargetGone()) { Kill(); return; }
			delay = 0f;
			Seek(time);
		}

		internal void Step(float dt)
		{
			if (TargetGone()) { Kill(); return; }
			if (!playing) return;
			if (delay > 0f)
			{
				delay -= dt;
				if (delay > 0f) return;
				dt = -delay;
				delay = 0f;
			}
			Seek(fullElapsed + dt);
		}

		internal void Seek(float time)
		{
			float d = duration;
			bool done = loops > 0 && time >= d * loops;
			int c = done ? loops - 1 : (d > 0f ? (int)(time / d) : 0);
			float pos = done ? d : time - c * d;
			if (c != cycle)
			{
				// finish the loop that was playing, then start the new one
				Render(Mirror(cycle, d));
				Render(Mirror(c, 0f));
			}
			fullElapsed = done ? d * loops : time;
			cycle = c;
			elapsed = pos;
			Render(Mirror(c, pos));
			if (onUpdate != null) onUpdate();
			if (killed) return;
			isComplete = done;
			if (!done) return;
			HOTween.tweens.Remove(this);
			if (onComplete != null) onComplete();
		}

		float Mirror(int c, float pos) { return loopType == LoopType.Yoyo && c % 2 == 1 ? duration - pos : pos; }
	}

	public class Tweener : ABSTweenComponent
	{
		class Prop { public TweenParms.PropInfo info; public Type type; public Func<object> get; public Action<object> set; public float[] from, to; }

		static readonly Type[] tweenable = { typeof(float), typeof(int), typeof(Vector2), typeof(Vector3), typeof(Vector4), typeof(Color), typeof(Quaternion) };

		readonly object target;
		readonly float tweenDuration;
		readonly EaseType easeType;
		readonly bool isFrom;
		readonly List<Prop> props = new List<Prop>();
		bool started;
		internal float offset;

		internal Tweener(object target, float duration, TweenParms parms, bool isFrom)
		{
			this.target = target;
			tweenDuration = duration;
			this.isFrom = isFrom;
			easeType = parms.easeType;
			delay = parms.delay;
			onComplete = parms.onComplete;
			onUpdate = parms.onUpdate;
			Setup(parms.loops, parms.loopType);
			foreach (var info in parms.props) props.Add(new Prop { info = info });
			HOTween.tweens.Add(this);
			if (isFrom) Render(0f);
		}

		internal override float duration { get { return tweenDuration; } }

		internal override bool TargetGone()
		{
			var obj = target as UnityEngine.Object;
			return !ReferenceEquals(obj, null) && obj == null;
		}

		internal override void Render(float position)
		{
			if (!started) Startup();
			float t = Ease(easeType, tweenDuration > 0f ? Math.Min(position / tweenDuration, 1f) : 1f);
			foreach (var p in props)
			{
				var v = new float[p.from.Length];
				for (int i = 0; i < v.Length; i++) v[i] = t >= 1f ? p.to[i] : t <= 0f ? p.from[i] : p.from[i] + (p.to[i] - p.from[i]) * t;
				var plug = p.info.value as ABSTweenPlugin;
				if (plug != null)
				{
					var vector = (Vector3)p.get();
					if (plug.axis == 0) vector.x = v[0]; else if (plug.axis == 1) vector.y = v[0]; else vector.z = v[0];
					p.set(vector);
				}
				else p.set(FromArray(p.type, v));
			}
		}

		// Start values are taken when the tween first shows (for a sequence's tweener: when the sequence reaches it).
		void Startup()
		{
			started = true;
			foreach (var p in props.ToArray())
			{
				var plug = p.info.value as ABSTweenPlugin;
				if (!Bind(p) || (plug != null ? p.type != typeof(Vector3) : Array.IndexOf(tweenable, p.type) < 0))
				{
					Debug.LogWarning("HOTween: " + target.GetType().Name + " has no tweenable member \"" + p.info.name + "\"");
					props.Remove(p);
					continue;
				}
				float[] now = ToArray(p.get()), other = plug != null ? new[] { plug.endVal } : ToArray(p.info.value);
				if (plug != null) now = new[] { now[plug.axis] };
				Array.Resize(ref other, now.Length);
				if (p.info.relative) for (int i = 0; i < other.Length; i++) other[i] += now[i];
				p.from = isFrom ? other : now;
				p.to = isFrom ? now : other;
			}
		}

		bool Bind(Prop p)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				PropertyInfo property = t.GetProperty(p.info.name, flags);
				if (property != null)
				{
					p.type = property.PropertyType;
					p.get = () => property.GetValue(target);
					p.set = v => property.SetValue(target, v);
					return true;
				}
				FieldInfo field = t.GetField(p.info.name, flags);
				if (field != null)
				{
					p.type = field.FieldType;
					p.get = () => field.GetValue(target);
					p.set = v => field.SetValue(target, v);
					return true;
				}
			}
			return false;
		}

		static float[] ToArray(object value)
		{
			if (value is Vector2) { var v = (Vector2)value; return new[] { v.x, v.y }; }
			if (value is Vector3) { var v = (Vector3)value; return new[] { v.x, v.y, v.z }; }
			if (value is Vector4) { var v = (Vector4)value; return new[] { v.x, v.y, v.z, v.w }; }
			if (value is Color) { var c = (Color)value; return new[] { c.r, c.g, c.b, c.a }; }
			if (value is Quaternion) { var e = ((Quaternion)value).eulerAngles; return new[] { e.x, e.y, e.z }; }
			return new[] { Convert.ToSingle(value) };
		}

		static object FromArray(Type type, float[] a)
		{
			if (type == typeof(float)) return a[0];
			if (type == typeof(int)) return (int)Math.Round(a[0]);
			if (type == typeof(Vector2)) return new Vector2(a[0], a[1]);
			if (type == typeof(Vector3)) return new Vector3(a[0], a[1], a[2]);
			if (type == typeof(Vector4)) return new Vector4(a[0], a[1], a[2], a[3]);
			if (type == typeof(Color)) return new Color(a[0], a[1], a[2], a[3]);
			return Quaternion.Euler(a[0], a[1], a[2]);
		}

		static float Ease(EaseType ease, float t)
		{
			switch (ease)
			{
				case EaseType.Linear: return t;
				case EaseType.EaseInCubic: return t * t * t;
				case EaseType.EaseInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
				default: return 1f - (1f - t) * (1f - t); // EaseOutQuad, HOTween's default
			}
		}
	}

	/// <summary>Appended tweeners are taken off the tween list and played by the sequence in order. Starts paused.</summary>
	public class Sequence : ABSTweenComponent
	{
		readonly List<Tweener> children = new List<Tweener>();
		float total, lastPos = -1f;

		public Sequence() : this(new SequenceParms()) { }

		public Sequence(SequenceParms parms)
		{
			Setup(parms.loops, parms.loopType);
			onComplete = parms.onComplete;
			playing = false;
			HOTween.tweens.Add(this);
		}

		public void Append(Tweener tweener)
		{
			HOTween.tweens.Remove(tweener);
			tweener.offset = total;
			total += tweener.fullDuration;
			children.Add(tweener);
		}

		internal override float duration { get { return total; } }

		internal override bool TargetGone() { return children.Exists(c => c.TargetGone()); }

		// Only the tweeners between the last position and this one are shown, in the direction of travel, so a
		// later tweener of the same member does not overwrite the one that is playing.
		internal override void Render(float position)
		{
			if (position >= lastPos)
			{
				foreach (var c in children)
					if (!c.killed && c.offset <= position && c.offset + c.fullDuration > lastPos) c.Seek(Math.Min(position - c.offset, c.fullDuration));
			}
			else
			{
				for (int i = children.Count - 1; i >= 0; i--)
				{
					var c = children[i];
					if (!c.killed && c.offset < lastPos && c.offset + c.fullDuration >= position) c.Seek(Math.Max(position - c.offset, 0f));
				}
			}
			lastPos = position;
		}
	}
}
