// Stand-in for the DOTween plug-in (DG.Tweening): the tweens and sequences the scripts use. They
// advance with the engine's frame time, and a tween whose target is destroyed is dropped.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
	public enum Ease { Linear }

	public delegate void TweenCallback();

	public abstract class Tween
	{
		internal float delay, duration, elapsed;
		internal TweenCallback onComplete;
		internal Object target;
		internal bool started, done;

		protected Tween() { DOTween.active.Add(this); }

		internal float Total { get { return delay + duration; } }

		/// <summary>Moves the tween to the given time since it began.</summary>
		internal void Seek(float time)
		{
			if (done) return;
			elapsed = time;
			if (elapsed < delay) return;
			if (!started) { started = true; Begin(); }
			float progress = duration <= 0 ? 1 : Math.Min(1, (elapsed - delay) / duration);
			Apply(progress);
			if (progress >= 1)
			{
				done = true;
				if (onComplete != null) onComplete();
			}
		}

		internal virtual bool TargetGone { get { return !(target is null) && target == null; } }
		protected virtual void Begin() { }
		protected abstract void Apply(float progress);
	}

	public abstract class Tweener : Tween
	{
		internal abstract void Reverse();
	}

	class Tweener<T> : Tweener
	{
		readonly Func<T> get;
		readonly Action<T> set;
		readonly Func<T, T, float, T> lerp;
		T from, to;

		public Tweener(Object target, Func<T> get, Action<T> set, Func<T, T, float, T> lerp, T to, float duration)
		{
			this.target = target; this.get = get; this.set = set; this.lerp = lerp; this.to = to; this.duration = duration;
		}

		internal override void Reverse() { T start = get(); set(to); to = start; }
		protected override void Begin() { from = get(); }
		/// <summary>
		/// Progress is always applied linearly in this stub, whereas DOTween applies its default
		/// OutQuad ease to any tween not given SetEase.
		/// </summary>
		protected override void Apply(float progress) { set(lerp(from, to, progress)); }
	}

	public class Sequence : Tween
	{
		readonly List<(float at, Tween tween)> children = new List<(float, Tween)>();

		public Sequence Insert(float atPosition, Tween t)
		{
			DOTween.active.Remove(t);
			children.Add((atPosition, t));
			duration = Math.Max(duration, atPosition + t.Total);
			return this;
		}

		public Sequence AppendInterval(float interval)
		{
			duration += interval;
			return this;
		}

		protected override void Apply(float progress)
		{
			float time = progress * duration;
			foreach ((float at, Tween t) in children)
				if (!t.TargetGone && time >= at) t.Seek(time - at);
		}
	}

	public static class DOTween
	{
		internal static readonly List<Tween> active = new List<Tween>();

		public static Sequence Sequence() { return new Sequence(); }

		internal static void Step(float seconds)
		{
			foreach (Tween t in active.ToArray())
			{
				if (!t.TargetGone) t.Seek(t.elapsed + seconds);
				if (t.done || t.TargetGone) active.Remove(t);
			}
		}
	}

	public static class ShortcutExtensions
	{
		static float Lerp(float a, float b, float p) { return a + (b - a) * p; }

		static Tweener Move(Transform t, Func<float> get, Action<float> set, float to, float duration)
		{
			return new Tweener<float>(t, get, set, Lerp, to, duration);
		}

		public static Tweener DOMoveY(this Transform t, float endValue, float duration)
		{
			return Move(t, () => t.position.y, y => t.position = new Vector3(t.position.x, y, t.position.z), endValue, duration);
		}

		public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration)
		{
			return Move(t, () => t.localPosition.x, x => t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z), endValue, duration);
		}

		public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration)
		{
			return Move(t, () => t.localPosition.y, y => t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z), endValue, duration);
		}

		public static Tweener DOScale(this tk2dSprite s, Vector3 endValue, float duration)
		{
			return new Tweener<Vector3>(s, () => s.scale, v => s.scale = v, (a, b, p) => a + (b - a) * p, endValue, duration);
		}

		static Tweener Fade(Object target, Func<Color> get, Action<Color> set, float to, float duration)
		{
			return new Tweener<float>(target, () => get().a, a => { Color c = get(); c.a = a; set(c); }, Lerp, to, duration);
		}

		public static Tweener DOFade(this tk2dSprite s, float endValue, float duration) { return Fade(s, () => s.color, c => s.color = c, endValue, duration); }
		public static Tweener DOFade(this tk2dTextMesh s, float endValue, float duration) { return Fade(s, () => s.color, c => s.color = c, endValue, duration); }
		public static Tweener DOFade(this TMPro.TextMeshPro s, float endValue, float duration) { return Fade(s, () => s.color, c => s.color = c, endValue, duration); }
	}

	public static class TweenSettingsExtensions
	{
		/// <summary>Only Linear is used, and every tween here is linear.</summary>
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

		/// <summary>The tween starts from the given value and goes back to the current one.</summary>
		public static T From<T>(this T t) where T : Tweener { t.Reverse(); return t; }
	}
}
