// Stands in for DOTween (DG.Tweening): Sequence, tweens played one after another on one timeline.
using System.Collections.Generic;

namespace DG.Tweening
{
	public sealed class Sequence : Tween
	{
		readonly List<float> startTimes = new List<float>();
		readonly List<Tween> tweens = new List<Tween>();

		internal Sequence()
		{
			easeType = Ease.Linear;
		}

		internal void Add(Tween t, float atTime)
		{
			startTimes.Add(atTime);
			tweens.Add(t);
			if (atTime + t.duration > duration)
			{
				duration = atTime + t.duration;
			}
		}

		internal override void Startup()
		{
		}

		internal override void Apply(float easedPosition, bool withCallbacks)
		{
			float time = easedPosition * duration;
			for (int i = 0; i < tweens.Count; i++)
			{
				if (time >= startTimes[i] && !tweens[i].isComplete)
				{
					tweens[i].Goto(time - startTimes[i], withCallbacks);
				}
			}
		}

		internal override bool TargetDestroyed()
		{
			foreach (Tween t in tweens)
			{
				if (t.TargetDestroyed())
				{
					return true;
				}
			}
			return false;
		}
	}
}
