// Stands in for DOTween (DG.Tweening): DOTween, the static entry that keeps the running tweens and moves them each frame.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		static readonly List<Tween> s_Tweens = new List<Tween>();
		static DOTweenComponent s_Component;

		public static void Init()
		{
			EnsureComponent();
		}

		public static Sequence Sequence()
		{
			Sequence s = new Sequence();
			Add(s);
			return s;
		}

		// True while a tween on the given target runs or waits to run.
		public static bool IsTweening(object targetOrId)
		{
			foreach (Tween t in s_Tweens)
			{
				if (t.active && Equals(t.target, targetOrId))
				{
					return true;
				}
			}
			return false;
		}

		// Sends every running tween to its end, firing OnComplete when asked, and kills them.
		public static void CompleteAll(bool withCallbacks = false)
		{
			foreach (Tween t in s_Tweens.ToArray())
			{
				if (!t.active)
				{
					continue;
				}
				t.active = false;
				t.Goto(t.duration, withCallbacks);
			}
			s_Tweens.RemoveAll(t => !t.active);
		}

		// Kills the running tweens on the given target; their OnComplete does not fire.
		public static int Kill(object targetOrId)
		{
			int killed = 0;
			foreach (Tween t in s_Tweens)
			{
				if (t.active && Equals(t.target, targetOrId))
				{
					t.active = false;
					killed++;
				}
			}
			s_Tweens.RemoveAll(t => !t.active);
			return killed;
		}

		// DOTween keeps spent tweens for reuse; this replacement makes each tween anew and keeps none.
		public static void ClearCachedTweens()
		{
		}

		internal static TweenerCore<T> To<T>(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> evaluate)
		{
			TweenerCore<T> t = new TweenerCore<T>(getter, setter, endValue, duration, evaluate);
			t.target = target;
			Add(t);
			return t;
		}

		// Moves a tween into a sequence, at the given time of the sequence's timeline.
		internal static void Nest(Sequence s, Tween t, float atTime)
		{
			s_Tweens.Remove(t);
			s.Add(t, atTime);
		}

		internal static void Update(float deltaTime)
		{
			foreach (Tween t in s_Tweens.ToArray())
			{
				if (!t.active)
				{
					continue;
				}
				if (t.TargetDestroyed())
				{
					t.active = false;
					continue;
				}
				if (t.position + deltaTime >= t.duration)
				{
					t.active = false;
				}
				t.Goto(t.position + deltaTime, true);
			}
			s_Tweens.RemoveAll(t => !t.active);
		}

		static void Add(Tween t)
		{
			EnsureComponent();
			s_Tweens.Add(t);
		}

		// The updating object is made on first need and again if the scene's reset destroyed it; the
		// tweens of the world it belonged to go with it.
		static void EnsureComponent()
		{
			if (s_Component != null)
			{
				return;
			}
			s_Tweens.Clear();
			GameObject go = new GameObject("[DOTween]");
			UnityEngine.Object.DontDestroyOnLoad(go);
			s_Component = go.AddComponent<DOTweenComponent>();
		}
	}
}
